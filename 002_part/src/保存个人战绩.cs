/*
 * Declares an empty MonoBehaviour component with no fields or behaviour.
 */
using UnityEngine;
using Bmob;
using Bmob.Events;
using LitJson;
using Bmob.Response;
using AntiCheatTK = CodeStage.AntiCheat.ObscuredTypes;

public class 保存个人战绩 : MonoBehaviour
{
}

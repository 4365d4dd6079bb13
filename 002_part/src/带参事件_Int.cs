using UnityEngine.Events;

/// <summary>
/// An event with one int argument, such as the level index of a scene change.
/// </summary>
[System.Serializable]
public class 带参事件_Int : UnityEvent<int>
{
}

/*
 * A chip that adds nothing to the base chip's periodic registration.
 */
using UnityEngine;

public class 芯片_自动化升级 : 炮台升级芯片_基础
{
    
}

/*
 * Dispatches incoming game-module messages. 接收信息 switches on the sub code, casts the payload with
 * as to the type each case expects, and hands it to 多人游戏控制模块.脚本, the static 物体网络同步组件 calls, the
 * message panel or the confirm dialog. The case labels come from 玩家操作, 物体操作 and 系统操作, so all of
 * their values must differ for the switch to compile.
 */
using UnityEngine;
using Protocol.Dto;
using Protocol.Code;
using CodeStage.AntiCheat.ObscuredTypes;

namespace 客户端
{
    public class 服务器_游戏模块
    {

        public void 接收信息(int subCode, object value)
        {
            switch (subCode)
            {
                case 玩家操作.连接服务器:
                    {
                        数据基础 数据 = value as 数据基础;
                        // A missing payload, or one that is not 数据基础, counts as a successful
                        // connection, the same as 响应 1.
                        if (数据 == null)
                        {
                            系统消息面板.脚本.添加消息("连接服务器成功~~~~~~", 5f);
                        }
                        else
                        {
                            if (数据.响应 == 1)
                            {
                                系统消息面板.脚本.添加消息("连接服务器成功~~~~~~", 5f);
                            }
                            else
                            {
                                // Any other 响应 returns to the main menu and shows the failure; a
                                // non-empty 描述 is appended after ": ", so 描述 "x" gives "连接服务器失败:
                                // x".
                                游戏设置.返回主菜单();
                                string 错误 = "";
                                if (数据.描述 != "")
                                {
                                    错误 = ": " + 数据.描述;
                                }
                                确认面板.打开("连接失败", "连接服务器失败" + 错误, 确认面板.面板类型.确认, null, null);
                            }
                        }
                    }
                    break;

                case 玩家操作.创建服务器房间:
                    {
                        服务器房间信息 服务器房间信息 = value as 服务器房间信息;
                        // The room number is shown with a 99-second duration, against 5 seconds
                        // for the other messages.
                        系统消息面板.脚本.添加消息("当前房间号:" + 服务器房间信息.房间号, 99f);
                    }
                    break;


                case 玩家操作.加入游戏:
                    {
                        多人游戏控制模块.脚本.加入游戏(value as 玩家数据);
                    }
                    break;

                case 玩家操作.创建其他玩家:
                    {
                        // A payload that is not a 玩家数据 array arrives as null, and 生成其他玩家 then
                        // returns without spawning.
                        多人游戏控制模块.脚本.生成其他玩家(value as 玩家数据[]);
                    }
                    break;

                case 玩家操作.物体基础数据同步:
                    {
                        byte[] bytes = value as byte[];
                        物体基础数据 物体 = null;
                        // If the payload is not a byte array, or 反序列化 yields null, the whole
                        // method returns here.
                        if (bytes != null)
                        {
                            物体 = 物体基础数据.反序列化(bytes);
                        }

                        if (物体 == null)
                        {
                            return;
                        }

                        物体网络同步组件.网络_同步数据(物体);
                    }
                    break;
                case 玩家操作.创建物体:
                    {
                        物体创建数据[] 数据列表 = value as 物体创建数据[];
                        // The payload is either an array or a single 物体创建数据. For an array, the
                        // later single cast yields null, so the method returns after the loop.
                        if (数据列表 != null)
                        {
                            foreach (物体创建数据 数据 in 数据列表)
                            {

                                Debug.Log("创建物体:" + 数据.路径);
                                物体网络同步组件.网络_创建物体(数据);
                            }
                        }
                        物体创建数据 物体 = value as 物体创建数据;
                        if (物体 == null)
                        {
                            return;
                        }
                        物体网络同步组件.网络_创建物体(物体);
                    }
                    break;

                case 玩家操作.删除物体:
                    {
                        物体网络同步组件.网络_销毁物体(value as 物体基础数据);
                    }
                    break;

                case 玩家操作.获取当前游戏所有数据:
                    {
                        同步数据包 数据 = value as 同步数据包;
                        // When 指定玩家ID equals this client's 玩家ID, the packet answers this client's
                        // own request and its objects are created here. Otherwise another client
                        // asked, and this client adds its own objects and sends the packet on.
                        if (数据.指定玩家ID == 多人游戏控制模块.脚本.玩家ID)
                        {
                            foreach (物体创建数据 物体数据 in 数据.数据)
                            {

                                Debug.Log("创建物体:" + 物体数据.路径);
                                物体网络同步组件.网络_创建物体(物体数据);
                            }
                        }
                        else
                        {
                            多人游戏控制模块.脚本.获取当前游戏所有数据(数据);
                        }

                    }
                    break;
                case 玩家操作.调用物体函数:
                    {
                        物体网络同步组件.调用物体函数(value as 物体函数数据);
                    }
                    break;
                case 玩家操作.玩家生命变化:
                    {
                        多人游戏控制模块.脚本.玩家生命变化(value as 伤害显示数据);
                    }
                    break;

                case 玩家操作.伤害显示:
                    {
                        物体网络同步组件.伤害显示(value as 伤害显示数据);
                    }
                    break;
                case 玩家操作.困难等级同步:
                    {
                        困难等级信息 等级信息 = value as 困难等级信息;
                        if (等级信息 != null)
                        {
                            玩家状态.困难等级 = 等级信息.困难等级;
                        }
                    }
                    break;

                // The same payload is read as 物体信息 to find the object and as 动作数据 for the move, so
                // the move only happens if it converts to both.
                case 物体操作.物体移动:
                    {
                        Transform 物体 = 物体网络同步组件.工具_寻找网络物体(value as 物体信息);
                        生物移动 生物移动 = 物体 != null ? 物体.GetComponent<生物移动>() : null;
                        if (生物移动 != null)
                        {
                            生物移动.网络_设置移动(value as 动作数据);
                        }
                    }
                    break;
                case 系统操作.游戏验证:
                    {
                        游戏验证信息 验证 = value as 游戏验证信息;
                        // Any 响应 other than 1 returns to the main menu and shows the local and
                        // server version strings.
                        if (验证.响应 != 1)
                        {
                            游戏设置.返回主菜单();
                            确认面板.打开("版本错误", "当前游戏版本:" + 游戏设置.当前版本 + " >>> 服务器版本:" + 验证.游戏版本, 确认面板.面板类型.确认, null, null);
                        }
                    }
                    break;

                case 物体操作.设置子弹推力://子弹方向改变
                    {
                        // As with 物体移动, the payload serves as 物体基础数据 for the lookup and as 子弹推力数据
                        // for the thrust, and the object found must have a 子弹飞行_推力 component.
                        Transform 物体 = 物体网络同步组件.工具_寻找网络物体(value as 物体基础数据);
                        if (物体 != null)
                        {
                            物体.GetComponent<子弹飞行_推力>().设置推力(value as 子弹推力数据);
                        }
                    }
                    break;

                case 物体操作.炮台攻击:
                    {
                        Transform 物体 = 物体网络同步组件.工具_寻找网络物体((value as 激光类攻击数据).炮台);
                        if (物体 != null)
                        {
                            // SendMessage calls a method named 网络_炮台攻击 on every component of the
                            // object found, passing it the whole payload.
                            物体.SendMessage("网络_炮台攻击", value);
                        }
                    }
                    break;

                case 系统操作.信息:
                    {
                        数据基础 消息 = value as 数据基础;
                        系统消息面板.脚本.添加消息(消息.描述, 5f);
                    }
                    break;


                default:
                    break;
            }
        }



        public void 断开连接(int eventCode, object message)
        {
        }






    }
}

/*
 * Tags an object by the faction in its damage parameters, then decides whether a hit transform is
 * a valid target and delivers damage to it. 设置子弹伤害 must run first, or both checks find no
 * parameters. Buildings take hits from either side, Player and friendly parameters hit enemies and
 * enemy shields, and enemy parameters hit Player, friendly objects and friendly shields.
 */
using UnityEngine;

public class 子弹属性 : MonoBehaviour
{
	public enum 物体类型
	{
		子弹,
		生物
	}

	public 物体类型 _物体类型;

	[HideInInspector]
	public 伤害参数类 伤害参数;

	public void 设置子弹伤害(伤害参数类 伤害参数)
	{
		this.伤害参数 = 伤害参数;
		switch (伤害参数.阵营)
		{
		case 阵营.Player:
		case 阵营.友方:
			if (_物体类型 == 物体类型.子弹)
			{
				base.transform.tag = "友方子弹";
			}
			if (_物体类型 == 物体类型.生物)
			{
				base.transform.tag = "友方";
			}
			break;
		case 阵营.敌人:
			if (_物体类型 == 物体类型.子弹)
			{
				base.transform.tag = "敌人子弹";
			}
			if (_物体类型 == 物体类型.生物)
			{
				base.transform.tag = "敌人";
			}
			break;
		}
	}

	public Transform 判断攻击(Transform 目标)
	{
		if (伤害参数 == null)
		{
			return null;
		}
		if (目标.tag == "建筑")
		{
			return 目标;
		}
		if (伤害参数.阵营 == 阵营.Player || 伤害参数.阵营 == 阵营.友方)
		{
			if (目标.tag == "敌人")
			{
				return 目标;
			}
			if (目标.tag == "敌人护盾")
			{
				return 目标;
			}
		}
		if (伤害参数.阵营 == 阵营.敌人)
		{
			if (目标.tag == "Player")
			{
				return 目标;
			}
			if (目标.tag == "友方")
			{
				return 目标;
			}
			if (目标.tag == "友方护盾")
			{
				return 目标;
			}
		}
		return null;
	}

	public bool 判断攻击(Transform 目标, Vector3 判断点, float 推力 = 0f)
	{
		// Builds a new parameter object for this hit, so setting its hit point leaves the stored
		// parameters untouched.
		伤害参数类 命中伤害参数 = new 伤害参数类(this.伤害参数);
		命中伤害参数.判断点 = 判断点;
		if (命中伤害参数 == null)
		{
			return false;
		}
		if (目标.tag == "建筑")
		{
			目标.SendMessage("生命变化", 命中伤害参数, SendMessageOptions.DontRequireReceiver);
			return true;
		}
		if (命中伤害参数.阵营 == 阵营.Player || 命中伤害参数.阵营 == 阵营.友方)
		{
			if (目标.tag == "敌人")
			{
				目标.SendMessage("生命变化", 命中伤害参数, SendMessageOptions.DontRequireReceiver);
				推力计算(目标, 推力);
				return true;
			}
			if (目标.tag == "敌人护盾")
			{
				目标.SendMessage("生命变化", 命中伤害参数, SendMessageOptions.DontRequireReceiver);
				return true;
			}
		}
		if (命中伤害参数.阵营 == 阵营.敌人)
		{
			if (目标.tag == "Player")
			{
				// The Player is damaged through 玩家状态 rather than SendMessage.
				玩家状态.生命变化(命中伤害参数);
				推力计算(目标, 推力);
				return true;
			}
			if (目标.tag == "友方")
			{
				目标.SendMessage("生命变化", 命中伤害参数, SendMessageOptions.DontRequireReceiver);
				推力计算(目标, 推力);
				return true;
			}
			if (目标.tag == "友方护盾")
			{
				目标.SendMessage("生命变化", 命中伤害参数, SendMessageOptions.DontRequireReceiver);
				return true;
			}
		}
		return false;
	}

	private void 推力计算(Transform 目标, float 推力)
	{
		if (推力 == 0f)
		{
			return;
		}
		// The push points from the bullet toward the target: bullet (0,0,0), target (2,0,0), push
		// 5 adds (5,0,0) to the target's velocity.
		Vector3 方向 = (base.transform.position - 目标.position).normalized;
		Rigidbody 刚体 = 目标.GetComponent<Rigidbody>();
		if (刚体 != null)
		{
			刚体.velocity += -方向 * 推力;
		}
	}
}

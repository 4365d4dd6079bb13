/*
 * Round-trips 物体基础数据 through 序列化 and 反序列化, both with and without its optional 位置 and 旋转. It also
 * checks that the 判断一致 comparers of 坐标数据, 动作数据, 移动数据 and 旋转数据 treat equal data as equal and a
 * single changed field as different. The 动作 helper builds a fresh action from a speed and a turn
 * rate, so two calls with the same numbers give equal but separate objects.
 */
using Protocol.Dto;
using Xunit;

// N1: object sync data.
public class ObjectSyncDataTests
{
    [Fact]
    public void BaseDataRoundTripsWithAndWithoutPositionAndRotation()
    {
        var full = new 物体基础数据 { 玩家ID = 2, 物体ID = 17, 物体类型 = 物体类型.炮台, 位置 = new 坐标数据(150, -20, 7), 旋转 = new 坐标数据(0, 0, 271) };
        var back = 物体基础数据.反序列化(物体基础数据.序列化(full));
        Assert.Equal(new[] { 2, 17, 物体类型.炮台 }, new[] { back.玩家ID, back.物体ID, back.物体类型 });
        Assert.True(坐标数据.判断一致(full.位置, back.位置));
        Assert.True(坐标数据.判断一致(full.旋转, back.旋转));

        // A value built without 位置 and 旋转 must come back with both still null, not as zero
        // coordinates.
        var bare = 物体基础数据.反序列化(物体基础数据.序列化(new 物体基础数据 { 玩家ID = 1, 物体ID = 3, 物体类型 = 物体类型.子弹 }));
        Assert.Equal(3, bare.物体ID);
        Assert.Null(bare.位置);
        Assert.Null(bare.旋转);
        // 序列化 given anything that is not 物体基础数据 returns null instead of throwing.
        Assert.Null(物体基础数据.序列化("not sync data"));
    }

    [Fact]
    public void SameDataIsEqualAndAnyChangeIsDetected()
    {
        Assert.True(坐标数据.判断一致(null, null));
        Assert.False(坐标数据.判断一致(new 坐标数据(1, 2, 3), null));
        Assert.False(坐标数据.判断一致(new 坐标数据(1, 2, 3), new 坐标数据(1, 2, 4)));

        var a = 动作(1f, 90f);
        Assert.True(动作数据.判断一致(a, 动作(1f, 90f)));
        Assert.False(动作数据.判断一致(a, 动作(1.5f, 90f)));
        Assert.False(动作数据.判断一致(a, 动作(1f, 45f)));
        var turned = 动作(1f, 90f);
        // Only the X of the direction changes, on a separate instance, which shows that 判断一致
        // compares the move direction's components and not just speed and turn.
        turned.动作_移动.移动方向.setX(-1f);
        Assert.False(动作数据.判断一致(a, turned));
        Assert.False(动作数据.判断一致(a, null));
        // A move's kind, acceleration and top speed and a turn's acceleration count too.
        foreach (var 改 in new System.Action<移动数据>[] { m => m.类型 = 移动数据.移动类型.插值, m => m.set加速度(2), m => m.set最大速度(3) })
        {
            var b = new 移动数据();
            改(b);
            Assert.False(移动数据.判断一致(new 移动数据(), b));
        }
        var r = new 旋转数据();
        r.set加速度(2);
        Assert.False(旋转数据.判断一致(new 旋转数据(), r));
    }

    static 动作数据 动作(float speed, float turn)
    {
        var move = new 移动数据 { 类型 = 移动数据.移动类型.平移, 移动方向 = new 坐标数据() };
        move.移动方向.setX(1f);
        move.set移动速度(speed);
        var rotate = new 旋转数据();
        rotate.set旋转速度(turn);
        return new 动作数据 { 动作_移动 = move, 动作_旋转 = rotate };
    }
}

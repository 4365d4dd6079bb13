/// <summary>
/// Spread patterns for scatter shots, and jitter modes for burst fire that include Perlin-noise
/// variants.
/// </summary>
public enum 散射方式类型
{
    随机, 平均
}
public enum 连射_振动方式类型
{
    无, 随机角度, 递增随机角度, 柏林噪声_随机角度, 柏林噪声_递增随机角度
}

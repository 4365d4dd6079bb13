/*
 * Serializable wrapper around a single string field, null until assigned.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 游戏信息
    {
        public string 游戏版本;
    }
}

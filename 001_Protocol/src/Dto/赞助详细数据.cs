/*
 * Subclass of 赞助基础数据 that adds no fields; its constructor forwards all four arguments unchanged to
 * the base.
 */
using System;

namespace Protocol.Dto
{
    [Serializable]
    public class 赞助详细数据: 赞助基础数据
    {
        public 赞助详细数据(int id, 
            string 名称, 
            int 数值, 
            string 留言) : base(
                id,
                名称,
                数值,
                留言)
        {

        }

    }
}

namespace BelveVik.Timer
{
    public class TimerModel
    {
        /// <summary>
        /// id 数据唯一标识
        /// </summary>
        public int Id;
        /// <summary>
        /// 时间
        /// </summary>
        public long Time;
        /// <summary>
        /// 委托 方法
        /// </summary>
        private TimerDelegate timeDelegate;

        public TimerModel(int id,long time,TimerDelegate td)
        {
            Id = id;
            Time = time;
            timeDelegate = td;
        }

        /// <summary>
        /// 触发委托
        /// </summary>
        public void Run()
        {
            timeDelegate.Invoke();
        }

    }

}

/*
 * Schedules one-shot callbacks. AddTimerEvent stores a TimerModel under an id taken from a
 * counter, with an absolute due time in DateTime ticks, and a 10 ms System.Timers.Timer scans
 * every stored model on each tick. A due model has its id queued in removeList and is then run.
 * The queued ids are removed from the dictionary at the start of the next tick, so each model is
 * meant to fire once. removeList is locked wherever it is touched because Elapsed is raised on
 * thread-pool threads.
 */
using BelveVik.Concurrent;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Timers;

namespace BelveVik.Timer
{
    /// <summary>
    /// 计时模块
    /// </summary>
    public class TimerManager
    {
        private static TimerManager instance;
        private static object instanceLock = new object();
        private System.Timers.Timer timer;
        public static TimerManager Instance
        {
            get {
                lock (instanceLock) {
                    if (instance == null)
                    {
                        instance = new TimerManager();
                    }
                    return instance;
                }
            }
        }

        //执行任务字典
        private ConcurrentDictionary<int, TimerModel> idModelDict = new ConcurrentDictionary<int, TimerModel>();
        //移除任务列表
        private List<int> removeList = new List<int>();
        //任务序号
        private ConcurrentInt id = new ConcurrentInt(-1);

        public TimerManager()
        {
            timer = new System.Timers.Timer(10);//执行精度（最小单位）10ms
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //移除任务
            lock (removeList)
            {
                TimerModel model = null;
                foreach (int id in removeList)
                {
                    idModelDict.TryRemove(id, out model);
                }
                removeList.Clear();
            }

            foreach (TimerModel model in idModelDict.Values)
            {
                // Time and DateTime.Now.Ticks are both counted in 100-ns ticks. A model added with
                // a delay of 10,000,000 becomes due about one second later, on the first tick at
                // or after that point.
                if (model.Time <= DateTime.Now.Ticks)//当前时间大于等于执行时间
                {
                    lock (removeList)
                    {
                        removeList.Add(model.Id);//只执行一次: 下次计时开始时移除
                    }
                    model.Run();
                }
            }
        }

        /// <summary>
        /// 添加计时事件
        /// </summary>
        /// <param name="datetime">执行计时事件的时间</param>
        /// <param name="timeDelegate">委托方法</param>
        public void AddTimerEvent(DateTime datetime, TimerDelegate timeDelegate)
        {
            long time = datetime.Ticks - DateTime.Now.Ticks;
            // A due time at or before now is dropped silently rather than run at once.
            if (time <= 0)//参数时间点比现在的时间点小 则不需要执行
            {
                return;
            }

            AddTimerEvent(time,timeDelegate);
        }

        /// <summary>
        /// 添加计时事件
        /// </summary>
        /// <param name="delayTime">延迟时间</param>
        /// <param name="timeDelegate">委托方法</param>
        public void AddTimerEvent(long delayTime, TimerDelegate timeDelegate)
        {
            // delayTime is in ticks, not milliseconds. The counter starts at -1, so the first
            // event gets id 0.
            TimerModel model = new TimerModel(id.Add_Get(),DateTime.Now.Ticks + delayTime,timeDelegate);
            idModelDict.TryAdd(model.Id,model);
        }
    }
}

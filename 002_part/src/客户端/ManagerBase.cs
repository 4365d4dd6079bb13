/*
 * Keeps a list of listener managers for each event code and passes each executed event on to them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace 客户端
{
    /// <summary>
    /// 管理器基类: 按事件码登记监听者, Execute 把事件交给该事件码的监听者
    /// </summary>
    public class ManagerBase : MonoBehaviour
    {
        private Dictionary<int, List<ManagerBase>> listeners = new Dictionary<int, List<ManagerBase>>();

        /// <summary>
        /// 登记监听者; 同一监听者重复登记只算一次
        /// </summary>
        public void Add(int eventCode, ManagerBase listener)
        {
            List<ManagerBase> list;
            if (!listeners.TryGetValue(eventCode, out list))
            {
                list = new List<ManagerBase>();
                listeners.Add(eventCode, list);
            }
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }

        public virtual void Execute(int eventCode, object message)
        {
            List<ManagerBase> list;
            // An event code with no registered listener is dropped silently.
            if (!listeners.TryGetValue(eventCode, out list))
            {
                return;
            }
            // Looping over a copy lets a listener call Add while an event is being dispatched.
            // Skipping this manager stops it from calling its own Execute again, which would
            // recurse endlessly whenever a manager lists itself.
            foreach (ManagerBase listener in list.ToArray())
            {
                if (listener != this)
                {
                    listener.Execute(eventCode, message);
                }
            }
        }
    }
}

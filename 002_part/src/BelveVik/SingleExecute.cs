/*
 * Lazily creates one shared SingleExecute and runs handed-in delegates one at a time. Execute
 * holds both a lock on the instance and its Mutex for the whole call, and releases the Mutex in a
 * finally block even when the delegate throws.
 */
using System.Threading;
using System.Timers;

namespace BelveVik
{
    public class SingleExecute
    {
        //1.声明 关键字
        private static SingleExecute instance = null;
        private static object instanceLock = 1;

        public Mutex mutex;

        public static SingleExecute Instance
        {
            get
            {
                // The null check and the creation share one lock, so concurrent first calls still
                // produce a single instance.
                lock (instanceLock)
                {
                    if (instance == null)
                    {
                        instance = new SingleExecute();
                    }
                    return instance;
                }

            }
        }

        private SingleExecute()
        {
            mutex = new Mutex();
        }

        //2.接收外部 Execute 请求
        public void Execute(ExecuteDelegate executeDelegate)
        {
            lock (this)
            {
                mutex.WaitOne();
                try
                {
                    executeDelegate();
                }
                finally
                {
                    mutex.ReleaseMutex();
                }
            }
        }

    }
}

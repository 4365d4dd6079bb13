/*
 * Wraps an int so that each increment or decrement and the read of its result happen under one
 * lock, so concurrent Add_Get callers each get a distinct value.
 */
namespace BelveVik.Concurrent
{
    /// <summary>
    /// 线程安全 int
    /// </summary>
    public class ConcurrentInt
    {
        private int value;
        public ConcurrentInt(int value)
        {
            this.value = value;
        }

        public int Add_Get()
        {
            lock (this)
            {
                value++;
                return value;
            }
        }

        public int Reduce_Get()
        {
            lock (this)
            {
                value--;
                return value;
            }
        }

        public int Get()
        {
            return value;
        }
    }
}

// Replacement for the cloud back end's error (cn.bmob.exception): handed to a callback when a request fails.
using System;

namespace cn.bmob.exception
{
    public class BmobException : Exception
    {
        public BmobException(string message) : base(message)
        {
        }

        public BmobException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}

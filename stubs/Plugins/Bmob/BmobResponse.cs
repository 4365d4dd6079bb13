// Replacement for the cloud back end's answers (cn.bmob.response): what a request's callback receives.
using System.Collections.Generic;
using cn.bmob.exception;

namespace cn.bmob.response
{
    /// <summary>A request's callback: the answer, and null; or no answer and the failure.</summary>
    public delegate void BmobCallback<R>(R response, BmobException exception);

    public class QueryResult<T>
    {
        public List<T> results;
    }

    // The scripts read nothing of a create's or an update's answer.
    public class CreateResult
    {
    }

    public class UpdateResult
    {
    }
}

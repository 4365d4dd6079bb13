// Stand-in for the ad SDK (Wind.Advertisements): the error handed to the load / play failure listeners.
namespace Wind.Advertisements
{
    public class Error
    {
        public const int NoAdAvailable = 1;
        public const int NotReady = 2;

        public int ErrorCode { get; private set; }
        public string Message { get; private set; }

        public Error(int errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }

        public override string ToString()
        {
            return ErrorCode + ": " + Message;
        }
    }
}

// Stand-in for Branch's BranchError.
namespace BranchXamarinSDK
{
    public class BranchError
    {
        public BranchError(string errorMessage, int errorCode)
        {
            ErrorMessage = errorMessage;
            ErrorCode = errorCode;
        }

        public string ErrorMessage { get; }

        public int ErrorCode { get; }
    }
}

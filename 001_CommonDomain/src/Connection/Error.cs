namespace Common.Domain.Connection
{
    /// <summary>
    /// An error reported by a server or a sign-in provider.
    /// </summary>
    public class Error
    {
        public Error(string errorCode, string description = null)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public string ErrorCode { get; }

        public string Description { get; }

        public override string ToString()
        {
            return Description == null ? ErrorCode : ErrorCode + ": " + Description;
        }
    }
}

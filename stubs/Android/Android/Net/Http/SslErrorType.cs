// Stand-in for Android.Net.Http.SslErrorType.
namespace Android.Net.Http
{
    public enum SslErrorType
    {
        Notyetvalid = 0,
        Expired = 1,
        Idmismatch = 2,
        Untrusted = 3,
        DateInvalid = 4,
        Invalid = 5,
    }
}

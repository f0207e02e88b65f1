// Stand-in for Play services' ApiException: how a call fails when Play services are missing.
using Java.Lang;

namespace Android.Gms.Common.Apis
{
    public sealed class ApiException : Exception
    {
        public ApiException(int statusCode) : base($"{statusCode}: {CommonStatusCodes.GetStatusCodeString(statusCode)}")
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }
    }
}

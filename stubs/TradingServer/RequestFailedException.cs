// Stand-in for the broker's trading and identity servers: a request the server refuses, with its error code.
using System;

namespace TradingServer
{
    public sealed class RequestFailedException : Exception
    {
        public RequestFailedException(string code, string description)
            : base(description)
        {
            Code = code;
        }

        public string Code { get; }
    }
}

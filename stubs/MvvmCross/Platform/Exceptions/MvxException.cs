// Stand-in for MvvmCross: its exception type.
using System;

namespace MvvmCross.Platform.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException(string message)
            : base(message)
        {
        }

        public MvxException(string messageFormat, params object[] args)
            : base(string.Format(messageFormat, args))
        {
        }
    }
}

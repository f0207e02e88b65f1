using System;

namespace Core.Framework.Extension.Exceptions
{
    /// <summary>
    /// Wraps a failure that regular builds swallow and that only builds with test tools let surface.
    /// </summary>
    public sealed class FailOnlyIfTestToolsEnabledException : Exception
    {
        public FailOnlyIfTestToolsEnabledException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}

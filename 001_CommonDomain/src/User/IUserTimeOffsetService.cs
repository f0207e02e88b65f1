using System;

namespace Common.Domain.User
{
    /// <summary>
    /// Offset of the time zone the user chose for times shown in the app.
    /// </summary>
    public interface IUserTimeOffsetService
    {
        TimeSpan UserTimeOffset { get; }

        event Action UserTimeOffsetChanged;
    }
}

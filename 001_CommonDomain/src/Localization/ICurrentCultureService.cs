using System;

namespace Common.Domain.Localization
{
    /// <summary>
    /// The language the app is shown in.
    /// </summary>
    public interface ICurrentCultureService
    {
        /// <summary>
        /// Culture name such as "en-US".
        /// </summary>
        string GetCurrentCultureName();

        event Action CurrentCultureChanged;
    }
}

/*
 * Settable auto-login flag and auth token. AuthTokenChanged announces token changes.
 */
using System;

namespace Common.Domain.CId
{
    public interface ICIdLoginService
    {
        bool IsAutoLoginNeeded { get; set; }

        string AuthToken { get; set; }

        event Action AuthTokenChanged;
    }
}

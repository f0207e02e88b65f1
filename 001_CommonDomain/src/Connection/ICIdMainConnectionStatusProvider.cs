/*
 * Exposes the main connection's ICIdConnectionStatus, which may be null.
 */
using Common.Domain.CId;

namespace Common.Domain.Connection
{
    public interface ICIdMainConnectionStatusProvider
    {
        ICIdConnectionStatus Status { get; }
    }
}

/*
 * Offers a parameterless Updated event for listeners to subscribe to.
 */
using System;

namespace Common.Domain.Equality
{
    public interface INotifyUpdated
    {
        event Action Updated;
    }
}

using System;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// A yes/no state of the application with events for its changes.
    /// </summary>
    public interface IApplicationState
    {
        bool IsActive { get; }

        event Action Activated;

        event Action Deactivated;
    }
}

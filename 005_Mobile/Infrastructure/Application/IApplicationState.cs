using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// A yes/no state of the application with events for its changes.
    /// </summary>
    public interface IApplicationState
    {
        bool IsActive { get; }

        /// <summary>Completed while active; otherwise completes at the next activation.</summary>
        Task Activation { get; }

        event Action Activated;

        event Action Deactivated;
    }
}

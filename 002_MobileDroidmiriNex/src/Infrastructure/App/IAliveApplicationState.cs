/*
 * Declares IAliveApplicationState, an application state that adds no members to IApplicationState.
 */
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public interface IAliveApplicationState : IApplicationState
    {
    }
}

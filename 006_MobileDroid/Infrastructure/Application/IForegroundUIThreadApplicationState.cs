using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.Application
{
    /// <summary>
    /// Active while an activity of the application is started; read and raised on the UI thread.
    /// </summary>
    public interface IForegroundUIThreadApplicationState : IApplicationState
    {
    }
}

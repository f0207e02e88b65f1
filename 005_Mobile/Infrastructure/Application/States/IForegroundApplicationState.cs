namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Active while the application has a started screen (main thread).
    /// </summary>
    public interface IForegroundApplicationState : IApplicationState
    {
    }
}

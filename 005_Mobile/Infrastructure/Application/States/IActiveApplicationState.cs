namespace Mobile.Infrastructure.Application.States
{
    /// <summary>
    /// Active in the foreground and for a while after the application went to the background.
    /// </summary>
    public interface IActiveApplicationState : IApplicationState
    {
    }
}

namespace Mobile.Infrastructure.Tutorial.Daemons.MoveToViewForTutorial
{
    /// <summary>
    /// Opens the screen each tutorial step is about.
    /// </summary>
    public interface IMoveToViewForTutorialDaemon
    {
    }
}

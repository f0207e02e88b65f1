namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// The system's trim-memory levels.
    /// </summary>
    public enum MemoryTrimEventType
    {
        RunningModerate,
        RunningLow,
        RunningCritical,
        UiHidden,
        Background,
        Moderate,
        Complete
    }
}

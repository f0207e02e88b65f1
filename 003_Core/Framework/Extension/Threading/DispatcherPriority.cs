namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Order in which a dispatcher runs its pending work: higher first, first come first within one level.
    /// </summary>
    public enum DispatcherPriority
    {
        Background,
        Low,
        Medium,
        Normal,
        Input,
        High,

        /// <summary>Runs at once when already on the dispatcher's thread, otherwise as <see cref="Normal"/>.</summary>
        Auto
    }
}

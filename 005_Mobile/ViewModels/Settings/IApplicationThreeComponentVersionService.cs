namespace Mobile.ViewModels.Settings
{
    /// <summary>
    /// The installed version as "major.minor.patch", for the settings screen.
    /// </summary>
    public interface IApplicationThreeComponentVersionService
    {
        string Version { get; }
    }
}

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The colour theme the views draw with, read on the UI thread.
    /// </summary>
    public interface IApplicationThemeForUIThreadProvider
    {
        Theme Theme { get; }
    }
}

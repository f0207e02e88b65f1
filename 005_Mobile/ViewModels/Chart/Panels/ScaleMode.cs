namespace Mobile.ViewModels.Chart.Panels
{
    public enum ScaleMode
    {
        /// <summary>The price range follows the visible bars.</summary>
        Auto,
        Manual
    }
}

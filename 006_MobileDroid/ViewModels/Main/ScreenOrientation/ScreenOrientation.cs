namespace Mobile.Droid.ViewModels.Main.ScreenOrientation
{
    /// <summary>
    /// The orientation the main screen asks for: free, or fixed while a screen needs it.
    /// </summary>
    public enum ScreenOrientation
    {
        Auto,
        LandscapeReverseFixed
    }
}

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    /// <summary>
    /// A view the tutorial shows as its own step card (start step, ordinary step).
    /// </summary>
    public interface ITutorialCustomView
    {
    }
}

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IFinishActivityService
    {
        /// <summary>Closes the last activity, which leaves the app; called on the UI thread.</summary>
        void FinishLastActivity();
    }
}

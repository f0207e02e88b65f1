namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// Connects the platform's screen container to the back stack; called on the UI thread when
    /// the main screen is created and destroyed.
    /// </summary>
    public interface IUIThreadBackStackViewsManager
    {
        void Attach(IBackStackViewsManagerAdapter adapter, IBackStackViewActivator activator);

        void Detach(IBackStackViewsManagerAdapter adapter);
    }
}

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// Creates the platform view for a back stack item.
    /// </summary>
    public interface IBackStackViewActivator
    {
        IBackStackView Create(IBackStackItem backStackItem);
    }
}

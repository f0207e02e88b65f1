namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// The platform view that shows one back stack item.
    /// </summary>
    public interface IBackStackView
    {
        IBackStackItem BackStackItem { get; set; }

        /// <summary>Called when the view becomes the top of the stack.</summary>
        void Initialize();
    }
}

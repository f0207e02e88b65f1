namespace Mobile.ViewModels.Services.Navigation
{
    public interface ITopViewModelService
    {
        /// <summary>The view model of the screen the user sees; null before the first navigation.</summary>
        object CurrentTabViewModel { get; }
    }
}

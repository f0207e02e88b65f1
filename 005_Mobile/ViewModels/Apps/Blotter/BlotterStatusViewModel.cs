using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter
{
    /// <summary>
    /// A status line of the feed: whether it shows, and the message of a failure.
    /// </summary>
    public sealed class BlotterStatusViewModel : ViewModelBase
    {
        private bool _isVisible;
        private string _errorMessage;

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }
    }
}

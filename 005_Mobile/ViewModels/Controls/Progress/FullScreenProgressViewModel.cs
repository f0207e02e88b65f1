/*
 * Holds two separate flags for a full-screen overlay, the shade and the loader; each setter
 * announces its change through SetProperty.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.Progress
{
    public sealed class FullScreenProgressViewModel : ViewModelBase, IFullScreenProgressViewModel
    {
        private bool _isShadeVisible;
        private bool _isLoaderVisible;

        public bool IsShadeVisible
        {
            get => _isShadeVisible;
            set => SetProperty(ref _isShadeVisible, value);
        }

        public bool IsLoaderVisible
        {
            get => _isLoaderVisible;
            set => SetProperty(ref _isLoaderVisible, value);
        }
    }
}

using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    /// <summary>
    /// The picture of a feed item; empty until its bytes are set.
    /// </summary>
    public sealed class BlotterImageViewModel : ViewModelBase, IBlotterImageViewModel
    {
        private byte[] _image;

        public BlotterImageViewModel(string url)
        {
            Url = url;
        }

        public string Url { get; }

        public byte[] Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
    }
}

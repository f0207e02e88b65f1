using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// The picture of a target, shared by its feed card and its details screen; empty until set.
    /// </summary>
    public sealed class TargetBlotterImageViewModel : ViewModelBase, IBlotterImageViewModel, ITargetImageViewModel
    {
        private byte[] _image;

        public byte[] Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
    }
}

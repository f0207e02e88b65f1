using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// One count for the whole app: the chat sets it as messages arrive and are read.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IUnreadMessageCountViewModel), typeof(UnreadMessageCountViewModel))]
    public class UnreadMessageCountViewModel : ViewModelBase, IUnreadMessageCountViewModel
    {
        private int _value;

        public int Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}

using Common.Domain.Application.Configuration;
using Common.Domain.Services.App;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.BottomMenu
{
    /// <summary>
    /// Chat with the broker and in-app funds management are offered only where the build has them.
    /// </summary>
    [Export(typeof(IBottomMenuViewModel), InstanceKind.MultiInstance)]
    public class BottomMenuViewModel : ViewModelBase, IBottomMenuViewModel
    {
        private AppKind _selectedBottomMenuItem = AppKind.Manual;

        public BottomMenuViewModel(IBuildConfiguration buildConfiguration, IUnreadMessageCountViewModel chatWithBrokerUnreadMessageCountViewModel)
        {
            ChatWithBrokerUnreadMessageCountViewModel = chatWithBrokerUnreadMessageCountViewModel;
            IsChatVisible = buildConfiguration.IsElronexBroker;
            IsFundsManagementVisible = buildConfiguration.EmbeddedDepositWithdrawalConfiguration?.IsEnabled == true
                || buildConfiguration.ElronexBrokerInfo?.DepositInfo != null;
        }

        public bool IsBlotterVisible => true;

        public bool IsChatVisible { get; }

        public bool IsCopyVisible => true;

        public bool IsFundsManagementVisible { get; }

        public AppKind SelectedBottomMenuItem
        {
            get => _selectedBottomMenuItem;
            set => SetProperty(ref _selectedBottomMenuItem, value);
        }

        public IUnreadMessageCountViewModel ChatWithBrokerUnreadMessageCountViewModel { get; }
    }
}

using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog
{
    /// <summary>
    /// The blocking notice shown while the broker of the account is suspended.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BrokerIsSuspendedDialogViewModel))]
    public sealed class BrokerIsSuspendedDialogViewModel : ViewModelBase, IDialogViewModel
    {
        public string AnalyticScreenId => "BrokerIsSuspended";

        public string Title => "Broker is suspended";

        public string Content => "Trading with this broker is suspended. Please contact your broker for details.";
    }
}

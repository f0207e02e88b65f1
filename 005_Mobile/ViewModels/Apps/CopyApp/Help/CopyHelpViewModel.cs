using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Help
{
    /// <summary>
    /// The help about copy trading, on the broker's web platform; the build names no address to write
    /// to, so no message can be sent from here.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CopyHelpViewModel))]
    public class CopyHelpViewModel : ViewModelBase, INavigatableViewModel
    {
        public CopyHelpViewModel(IBuildConfiguration buildConfiguration)
        {
            Url = buildConfiguration.CTraderWebUrl;
        }

        public string AnalyticScreenId => "CopyHelp";

        public string Url { get; }

        public bool ShowSendEmail => false;

        public IMobileCommand SendEmailCommand { get; } = new MobileCommand(null);
    }
}

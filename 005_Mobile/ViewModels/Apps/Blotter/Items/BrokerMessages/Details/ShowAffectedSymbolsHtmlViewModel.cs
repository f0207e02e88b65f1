using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages.Details
{
    /// <summary>
    /// The whole text of a broker's message about symbols of the feed.
    /// </summary>
    public class ShowAffectedSymbolsHtmlViewModel : ViewModelBase, INavigatableViewModel
    {
        public ShowAffectedSymbolsHtmlViewModel(string html, IMobileCommand showAffectedSymbolsCommand)
        {
            Html = html;
            ShowAffectedSymbolsCommand = showAffectedSymbolsCommand;
        }

        public string AnalyticScreenId => "BlotterMessageDetails";

        public string Html { get; }

        public IMobileCommand ShowAffectedSymbolsCommand { get; }
    }
}

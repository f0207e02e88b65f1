/*
 * Renders a strategy's name, broker, account kind, leverage and deposit currency as a small HTML
 * fragment for the view. The string is rebuilt on every read. The strategy's Updated event raises
 * a change of DescriptionAsHtml, so the view reads it again.
 */
using System.Net;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs
{
    /// <summary>
    /// What the domain tells about a strategy, as a small HTML page.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderDescriptionTabViewModel))]
    public sealed class StrategyProviderDescriptionTabViewModel : ViewModelBase, IStrategyProviderDescriptionTabViewModel
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderDescriptionTabViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
            _strategyProvider.Updated += () => RaisePropertyChanged(nameof(DescriptionAsHtml));
        }

        public string Title => "Description";

        /// <summary>
        /// Domain text goes through Encode, so markup characters in a name show as text; localized
        /// labels and the leverage number go in as they are. A leverage of 500 reads "1:500". A
        /// null Details omits the currency paragraph.
        /// </summary>
        public string DescriptionAsHtml =>
            $"<h3>{Encode(_strategyProvider.Name)}</h3>" +
            $"<p>{Encode(_strategyProvider.BrokerName)}, {(_strategyProvider.IsLive ? MobileStrings.Live : MobileStrings.Demo)}</p>" +
            $"<p>{MobileStrings.Leverage}: 1:{_strategyProvider.Leverage}</p>" +
            (_strategyProvider.Details == null ? string.Empty : $"<p>{Encode(_strategyProvider.Details.DepositCurrency)}</p>");

        private static string Encode(string text)
        {
            // Null becomes an empty string, so a missing name gives an empty heading.
            return WebUtility.HtmlEncode(text ?? string.Empty);
        }
    }
}

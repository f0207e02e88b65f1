/*
 * Turns the symbol's description into one HTML paragraph, encoded so its characters show as text,
 * and hides the card when the description is blank; the card never has an image.
 */
using System.Net;
using Common.Domain.Symbols;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The symbol's description as text of a page; hidden when the symbol has none.
    /// </summary>
    public sealed class SymbolOverviewSymbolDescriptionCardViewModel : ViewModelBase, ISymbolOverviewSymbolDescriptionCardViewModel
    {
        public SymbolOverviewSymbolDescriptionCardViewModel(ISymbol symbol)
        {
            // A description of only whitespace counts as none, so IsVisible is false; "A<B"
            // becomes "<p>A&lt;B</p>".
            DescriptionHtml = string.IsNullOrWhiteSpace(symbol.Description)
                ? null
                : "<p>" + WebUtility.HtmlEncode(symbol.Description) + "</p>";
        }

        public bool IsVisible => DescriptionHtml != null;

        public string DescriptionHtml { get; }

        public byte[] ImageByteArray => null;

        public bool IsImageVisible => ImageByteArray != null;
    }
}

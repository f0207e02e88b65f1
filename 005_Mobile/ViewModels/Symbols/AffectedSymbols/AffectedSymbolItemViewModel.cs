/*
 * Exposes a symbol's name and description for a list row, plus a command that navigates to the
 * symbol's overview.
 */
using Common.Domain.Symbols;
using Core.Container;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// A symbol a message is about; a tap opens its overview.
    /// </summary>
    public sealed class AffectedSymbolItemViewModel
    {
        public AffectedSymbolItemViewModel(ISymbol symbol, IFactory<ISymbol, SymbolOverviewViewModel> overviewFactory, INavigationService navigationService)
        {
            Name = symbol.Name;
            Description = symbol.Description;
            // The factory call is wrapped in a lambda handed to navigation, so no overview is
            // built when the item is created.
            ShowSymbolOverviewCommand = new MobileCommand(() => navigationService.Navigate(() => overviewFactory.Create(symbol)));
        }

        public string Name { get; }

        public string Description { get; }

        public IMobileCommand ShowSymbolOverviewCommand { get; }
    }
}

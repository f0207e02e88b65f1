/*
 * The bindable view of one time frame button: its label, its selected state and the command that
 * selects it.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface IAutochartistTimeFrameViewModel
    {
        string Name { get; }

        bool IsSelected { get; }

        IMobileCommand ClickCommand { get; }
    }
}

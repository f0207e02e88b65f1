using System.ComponentModel;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Controls.SymbolSelector;

namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The main screen's action bar: a title (account picker, symbol picker, text or connection
    /// state) and the toolbar buttons of the screen on top.
    /// </summary>
    public interface IActionBarViewModel : INotifyPropertyChanged
    {
        TitleViewType TitleViewType { get; }

        string PlainTitle { get; }

        ILinkedAccountsSelectorViewModel TraderAccountsSelectorViewModel { get; }

        ISymbolSelectorViewModel SymbolSelectorViewModel { get; }

        ITopRightButtonsViewModel TopRightButtonsViewModel { get; }
    }
}

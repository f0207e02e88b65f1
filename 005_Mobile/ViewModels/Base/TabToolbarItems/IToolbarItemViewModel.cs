using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// A button of a screen's toolbar, or an entry of a toolbar menu.
    /// </summary>
    public interface IToolbarItemViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        TabToolbarItemKind Kind { get; }

        bool IsVisible { get; }

        IMobileCommand Command { get; }
    }
}

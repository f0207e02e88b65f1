using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp
{
    /// <summary>
    /// The copy trading app: its tabs, the help button and the notice for accounts shared with the user.
    /// </summary>
    public interface ICopyAppViewModel : ITabbedPageViewModel
    {
        IMobileCommand ShowHelpCommand { get; }

        bool IsCopyHelpButtonVisible { get; }

        bool ShowNotAvailableForSharedAccounts { get; }
    }
}

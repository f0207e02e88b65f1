/*
 * Provides the tabbed full-screen fragment for FundsManagementViewModel.
 */
using Mobile.ViewModels.Apps.FundsManagementApp;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
    public class FundsManagementAppView : BaseFullScreenTabbedFragment<FundsManagementViewModel>
    {
    }
}

/*
 * Fragment for a follower's details screen, shown full screen with its tab strip hidden before
 * binding starts. It binds a default action button's title, click, enabled state and visibility to
 * the view model, and feeds the items of an action menu button from it. While that menu is open,
 * the view model's IsGrayedBackgroundVisible flag is set, and that flag in turn shows a gray
 * overlay view. Each child view is looked up by id every time its property is read.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Menu;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details
{
    public sealed class FollowerDetailsView : BaseFullScreenTabbedFragment<IFollowerDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.FollowerDetailsView;

        public override BindMode Prebind(IFollowerDetailsViewModel viewModel)
        {
            // Tabs are hidden before the base Prebind runs, so the base binding step already sees
            // the tab strip in its hidden state.
            HideTabs();
            return base.Prebind(viewModel);
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonTitle)
                .BindClickAndEnability(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonCommand);

            bindingSet.BindVisibility(StartOrRestartCopyingButton, vm => vm.DefaultActionButtonVisible);

            bindingSet.BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems);
            // OneWayToSource pushes the menu's IsMenuShown into IsGrayedBackgroundVisible, and the
            // chained binding reads that property to show GrayedBackgroundView, so opening the
            // menu grays the background.
            bindingSet.BindProperty(ActionMenuButton, v => v.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, MvxBindingMode.OneWayToSource)
                .BindVisibility(GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible);
        }

        /// <summary>
        /// Each read calls FindViewById again; nothing is cached, so these resolve only once the
        /// layout has been inflated.
        /// </summary>
        private Button StartOrRestartCopyingButton => FindViewById<Button>(Resource.Id.start_or_restart_copying_button);
        private ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.action_menu_button);
        private View GrayedBackgroundView => FindViewById<View>(Resource.Id.gray_background_view);
    }
}

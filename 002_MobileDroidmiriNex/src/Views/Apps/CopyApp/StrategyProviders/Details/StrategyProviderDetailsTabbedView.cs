/*
 * Shows a strategy provider's details as a full-screen tabbed fragment, with a start-or-restart
 * copying button, an action menu and a grayed overlay behind the menu. All state comes from the
 * view model through the bindings made in CreateBindings, so the view holds no logic of its own.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Menu;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details
{
    public class StrategyProviderDetailsTabbedView : BaseFullScreenTabbedFragment<IStrategyProviderDetailsTabbedViewModel>
    {
        /// <summary>
        /// Each of these expression-bodied properties calls FindViewById on every access, so they
        /// only return a view once the layout given by LayoutId exists.
        /// </summary>
        private Button StartOrRestartCopyingButton => FindViewById<Button>(Resource.Id.StartOrRestartCopyingButton);

        private ActionMenuButton ActionMenuButton => FindViewById<ActionMenuButton>(Resource.Id.ActionMenuButton);

        private View GrayedBackgroundView => FindViewById<View>(Resource.Id.GrayedBackgroundView);

        protected override int LayoutId => Resource.Layout.v_strategy_provider_details_tabbed;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderDetailsTabbedViewModel>, IStrategyProviderDetailsTabbedViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(StartOrRestartCopyingButton, vm => vm.StartOrRestartCopyingButtonTitle)
                .BindClickAndEnability(StartOrRestartCopyingButton, vm => vm.StartOrRestartCopyingCommand);

            bindingSet
                .BindProperty(ActionMenuButton, v => v.ItemsSource, vm => vm.ActionMenuItems)
                .BindProperty(ActionMenuButton, v => v.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, MvxBindingMode.OneWayToSource)
                .BindVisibility(ActionMenuButton, vm => vm.IsActionMenuVisible)
                .BindVisibility(GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible);
        }
    }
}

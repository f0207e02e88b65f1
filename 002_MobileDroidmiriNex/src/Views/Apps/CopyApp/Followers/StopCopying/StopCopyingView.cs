/*
 * Fragment that gives the strategy title view its own view model and wires the stop button to the
 * view model's stop command. The button's label is set in Localize.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StopCopying
{
    /// <summary>
    /// Full-screen fragment where a follower stops copying a strategy: the strategy's title and the stop button.
    /// </summary>
    public class StopCopyingView : BaseFullScreenFragment<StopCopyingViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_follower_stop_copying;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<StopCopyingViewModel>, StopCopyingViewModel> bindingSet)
        {
            // base.CreateBindings runs first, so the base fragment's bindings are in the set
            // before these are added.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindClickAndEnability(StopCopyingButton, vm => vm.StopCopyingCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The label is assigned once during localization rather than bound, so it changes only
            // when Localize runs again.
            StopCopyingButton.Text = MobileStrings.Stop;
        }

        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);
        private Button StopCopyingButton => FindViewById<Button>(Resource.Id.StopCopyingButton);
    }
}

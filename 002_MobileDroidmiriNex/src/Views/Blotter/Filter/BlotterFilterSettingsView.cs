/*
 * Full-screen fragment for the blotter filter settings. It inflates its layout, passes the
 * all-items group view model to the check-box tree view, and switches between the scrollable list
 * and a progress bar while the view model is loading.
 */
using Android.Content;
using AndroidX.Core.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Blotter.Filter
{
    public class BlotterFilterSettingsView : BaseFullScreenFragment<IBlotterFilterSettingsViewModel>
    {
        protected override int LayoutId => Resource.Layout.fr_blotter_filter_settings;

        protected override void CreateBindings(Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IBlotterFilterSettingsViewModel>, IBlotterFilterSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The scroll view and the progress bar follow IsLoading in opposite directions, so
            // only one of them is visible at a time.
            bindingSet.BindDataContext(AllSymbolsGroupView, vm => vm.AllItemsGroupViewModel)
                .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        /// <summary>
        /// Each property runs a fresh FindViewById on every read.
        /// </summary>
        private CheckBoxTreeGroupView AllSymbolsGroupView => FindViewById<CheckBoxTreeGroupView>(Resource.Id.all_symbols_vi);
        private NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.items_scroll_sv);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);
    }
}

/*
 * Full-screen fragment that lists the blotter event filter groups in a vertical items control. A
 * view factory set in OnLayoutCreated picks which view renders each group view model.
 * CreateBindings supplies the groups as the control's ItemsSource and switches between the list
 * and a progress bar while loading.
 */
using Android.Content;
using AndroidX.Core.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.Blotter.Filter;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.Droid.miriNex.Views.Blotter.Filter
{
    public class FilterEventsView : BaseFullScreenFragment<FilterEventsViewModel>
    {
        protected override int LayoutId => Resource.Layout.fr_filter_events;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The factory runs for each item the control renders. The settings interface is
            // checked first, so a view model that implements
            // ICheckBoxTreeGroupWithSettingsViewModel always gets the settings-capable view.
            ItemsControl.SetViewFactory((vm, context) =>
            {
                if (vm is ICheckBoxTreeGroupWithSettingsViewModel cbtGroupWithSettingsViewModel)
                {
                    return new CheckBoxTreeGroupWithSettingsView(context)
                    {
                        DataContext = cbtGroupWithSettingsViewModel
                    };
                }

                // Any other item is cast to BlotterFilterGroupViewModel and shown in a plain
                // CheckBoxTreeGroupView.
                return new CheckBoxTreeGroupView(context)
                {
                    DataContext = vm.CastTo<BlotterFilterGroupViewModel>()
                };
            });
        }

        protected override void CreateBindings(Android.Views.View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<FilterEventsViewModel>, FilterEventsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Binding Groups to ItemsSource is what feeds the items that the factory above
            // renders. As in the settings view, the scroll view and the progress bar have opposite
            // visibility driven by IsLoading.
            bindingSet.BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Groups)
                .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.filters_items_control);
        private NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.items_scroll_sv);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);
    }
}

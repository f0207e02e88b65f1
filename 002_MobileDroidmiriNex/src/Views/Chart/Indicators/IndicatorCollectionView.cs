/*
 * Shows the chart's indicator list in a full-screen fragment. The list is an expandable recycler
 * view whose rows come from the view model's Indicators, and its footer binds to the view model
 * itself. A tooltip replaces the list when there are no indicators. The recycler's template
 * selector and footer holder are set before its bindings are added. The soft input mode is
 * switched to resize while the fragment is resumed and back to pan when it pauses.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.ViewModels.Instrumentation.Collections;
using Activity = AndroidX.AppCompat.App.AppCompatActivity;
using Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators
{
    public class IndicatorCollectionView : BaseFullScreenFragment<IIndicatorCollectionViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.indicator_collection;

        /// <summary>
        /// Looked up through View on every access, so this only works once the layout has been
        /// inflated; the same holds for TooltipText.
        /// </summary>
        private DecoratedExpandableRecyclerView DecoratedExpandableRecyclerView =>
            View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.indicator_collection_RecyclerView);

        private TextView TooltipText =>
            View.FindViewById<TextView>(Resource.Id.indicator_collection_tooltip);

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseFragment<IIndicatorCollectionViewModel>, IIndicatorCollectionViewModel>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The selector picks the row layout and holder for each item, while the footer gets a
            // plain MvxRecyclerViewHolder.
            DecoratedExpandableRecyclerView.SetItemTemplateSelector(new IndicatorItemTemplateSelector());

            DecoratedExpandableRecyclerView.SetFooterViewHolderCreator((itemView, context) => new
                MvxRecyclerViewHolder(itemView, context));

            bindingSet
                .BindExpandableItemsSource(DecoratedExpandableRecyclerView, vm => vm.Indicators)
                .BindProperty(DecoratedExpandableRecyclerView, v => v.FooterDataContext, vm => vm);

            // IsEmpty drives both views in opposite directions, so the tooltip takes the list's
            // place when there are no indicators.
            bindingSet
                .BindInvertedVisibility(DecoratedExpandableRecyclerView, vm => vm.IsEmpty)
                .BindVisibility(TooltipText, vm => vm.IsEmpty);
        }

        public override void OnResume()
        {
            base.OnResume();

            // The resize mode applies only while this fragment is resumed, because OnPause sets
            // AdjustPan again.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            base.OnPause();

            Activity?.Window?.SetSoftInputMode(
                SoftInput.AdjustPan);
        }

        protected override void Localize(View view)
        {
            TooltipText.Text = MobileStrings.TapPlusButtonToAddNewIndicatorToTheChart;
        }
    }
}

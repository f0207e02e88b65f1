/*
 * Binds one row of the chart's indicator list to its item view model. The row shows a name and
 * parameters text, a remove button, and a clickable area that toggles whether the row is expanded.
 * The expand arrow's drawable and its opacity both come from IsExpanded through separate
 * converters, so one flag drives the arrow's whole look.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.IndicatorList;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators
{
    public class IndicatorRecyclerViewHolder : BaseRecyclerViewHolder<IIndicatorItemViewModel>
    {
        public IndicatorRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Each view property calls FindViewById on every access rather than caching the result.
        /// </summary>
        private TextView NameTextView =>
            FindViewById<TextView>(Resource.Id.indicator_item_nameTextView);

        private TextView ParametersTextView =>
            FindViewById<TextView>(Resource.Id.indicator_item_parametersTextView);

        private View RemoveIndicatorView =>
            FindViewById<View>(Resource.Id.indicator_item_removeIndicator);

        private ImageView ExpandImageView =>
            FindViewById<ImageView>(Resource.Id.indicator_item_expandImageView);

        private View ClickableView =>
            FindViewById<View>(Resource.Id.indicator_item_clickableView);

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IIndicatorItemViewModel>, IIndicatorItemViewModel>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Parameters feeds both the text and, through the null-to-gone converter, the
            // visibility of the same TextView, so the parameters line can be hidden when an
            // indicator has none. The remove and clickable views take both their click action and
            // their enabled state from their commands.
            bindingSet
                .BindText(NameTextView, vm => vm.Name)
                    .BindText(ParametersTextView, vm => vm.Parameters)
                    .BindVisibility(ParametersTextView, vm => vm.Parameters, NullToGoneNotNullToVisibleConverter.Instance,
                        fallbackValue: null)
                    .BindClickAndEnability(RemoveIndicatorView, vm => vm.RemoveCommand)
                    .BindClickAndEnability(ClickableView, vm => vm.ToggleIsExpandedCommand)
                    .BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance)
                    .BindProperty(ExpandImageView, v => v.Alpha, vm => vm.IsExpanded, IsExpandedToOpacityConverter.Instance);
        }
    }
}

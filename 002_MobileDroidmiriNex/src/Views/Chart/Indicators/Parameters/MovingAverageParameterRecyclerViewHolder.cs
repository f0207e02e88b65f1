/*
 * Binds a moving average parameter row. A name label shows FriendlyName, and a combo box lists
 * MovingAverageTypes with the selected item bound two ways to Value through BindComboBox. The
 * drop-down items are shown as plain text made by MovingAverageTypeToStringConverter.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class MovingAverageParameterRecyclerViewHolder : BaseRecyclerViewHolder<MovingAverageParameterViewModel>
    {
        public MovingAverageParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<MovingAverageParameterViewModel>, MovingAverageParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each item is shown as text from the converter rather than the raw enum value.
            Selector.Adapter
                .SetPlainTextItemView(MovingAverageTypeToStringConverter.Instance);
            bindingSet
                .BindText(NameTextView, vm => vm.FriendlyName)
                .BindComboBox(Selector, vm => vm.MovingAverageTypes, vm => vm.Value);
        }

        /// <summary>
        /// Both properties call FindViewById on every access instead of caching the view.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.nameTextView);

        private ComboBox Selector => FindViewById<ComboBox>(Resource.Id.selector);
    }
}

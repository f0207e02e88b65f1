/*
 * Shows one extreme point of the ROI chart as two labels: the period text, and the value formatted
 * as a percentage and coloured by a converter. The view model is supplied as a data context by the
 * parent chart view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("ctrader.RoiExtremumView")]
    public class RoiExtremumView : BindableConstraintView<RoiExtremumView, IRoiExtremumViewModel>
    {
        #region Constructors

        public RoiExtremumView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        #endregion

        #region Overrides of BindableConstraintView<RoiExtremumView, IRoiExtremumViewModel>

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RoiExtremumView, IRoiExtremumViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var periodTextView = FindViewById<TextView>(2131233148);
            var valueTextView = FindViewById<TextView>(2131233149);

            // Value is bound twice. One binding turns it into percentage text, and the other turns
            // it into a text colour resource, so both refresh together whenever Value changes.
            // OneWay means text in the views never flows back to the view model.
            bindingSet
                .BindText(periodTextView, vm => vm.FormattedPeriod, MvxBindingMode.OneWay)
                .BindText(valueTextView, vm => vm.Value, RoiValueInPercentToFormattedStringConverter.Instance, MvxBindingMode.OneWay)
                .BindTextColorResourceId(valueTextView, vm => vm.Value, EquityToColorConverter.Instance);
        }

        /// <summary>
        /// This is the layout resource the base class is given for this view, and it must contain
        /// both TextView ids used above.
        /// </summary>
        protected override int LayoutId => 2131427857;

        #endregion
    }
}

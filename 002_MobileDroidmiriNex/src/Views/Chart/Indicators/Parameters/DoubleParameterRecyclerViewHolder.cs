/*
 * Binds one double-valued indicator parameter row. The row shows the parameter name and an
 * incrementable numeric control whose value, bounds and step come from the parameter view model.
 * The bounds and step are converted from double to decimal for the control, and the holder logs
 * each time it is recycled.
 */
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Method;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding.Droid.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class DoubleParameterRecyclerViewHolder : BaseRecyclerViewHolder<NumberParameterViewModel<double>>
    {
        /// <summary>
        /// Shared by every instance of this holder; used only for the recycle log entry.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DoubleParameterRecyclerViewHolder");
        
        public DoubleParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private TextView ParameterNameTextView =>
            FindViewById<TextView>(Resource.Id.parameter_item_nameTextView);

        private IncrementableNumericControl IncrementableNumericControl =>
            FindViewById<IncrementableNumericControl>(Resource.Id.indicator_item_parameter_incrementableNumericControl);

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<double>>,
                NumberParameterViewModel<double>>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(ParameterNameTextView, vm => vm.Name);

            // Value is bound with validation and no explicit converter, unlike the integer holder.
            // MinValue and MaxValue go through the nullable double-to-decimal converter, and
            // StepSize goes through the plain double-to-decimal converter.
            bindingSet
                .BindWithValidation(IncrementableNumericControl, vm => vm.Value)
                .BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue,
                    NullableDoubleToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue,
                    NullableDoubleToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize,
                    DoubleToDecimalConverter.Instance);
        }

        /// <summary>
        /// Writes a log entry, then defers to the base class's recycle handling.
        /// </summary>
        public override void OnViewRecycled()
        {
            _logger.Info("OnViewRecycled");
            base.OnViewRecycled();
        }
    }
}

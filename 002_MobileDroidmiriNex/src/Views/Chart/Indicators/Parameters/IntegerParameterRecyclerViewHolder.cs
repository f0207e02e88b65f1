/*
 * Binds one integer-valued indicator parameter row. The row shows the parameter name and an
 * incrementable numeric control bound to the parameter's value, bounds and step size. Each int is
 * converted to decimal for the control, with the bounds going through a nullable converter, and
 * the holder writes a log entry whenever it is recycled.
 */
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.BindingContext;
using  MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class IntegerParameterRecyclerViewHolder : BaseRecyclerViewHolder<NumberParameterViewModel<int>>
    {
        /// <summary>
        /// Static, so one logger serves all instances; its only use is in OnViewRecycled.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("IntegerParameterRecyclerViewHolder");
        public IntegerParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        private TextView ParameterNameTextView =>
            FindViewById<TextView>(Resource.Id.parameter_item_nameTextView);

        private IncrementableNumericControl IncrementableNumericControl =>
            FindViewById<IncrementableNumericControl>(Resource.Id.indicator_item_parameter_incrementableNumericControl);

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<int>>,
                NumberParameterViewModel<int>>
                bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(ParameterNameTextView, vm => vm.Name);

            // The value binding passes null for the two optional arguments and
            // IntToDecimalConverter, so the int value reaches the control through the same
            // converter used for StepSize. For example, a step size of 2 is set on the control as
            // 2m.
            bindingSet
                .BindWithValidation(IncrementableNumericControl, vm => vm.Value, null, null,
                    IntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue,
                    NullableIntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue,
                    NullableIntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize,
                    IntToDecimalConverter.Instance);
        }

        /// <summary>
        /// Logs first, then lets the base class handle the recycle.
        /// </summary>
        public override void OnViewRecycled()
        {
            _logger.Info("OnViewRecycled");
            base.OnViewRecycled();
        }
    }
}

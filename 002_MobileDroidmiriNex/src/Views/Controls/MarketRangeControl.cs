/*
 * Binds an IMarketRangeViewModel to a checkbox that turns the market range on or off, and to a
 * content group with a stepping numeric editor. The group is shown only while the range is on.
 * Prebind seeds the editor value, the checkbox state and the group visibility before bindings run,
 * and CreateBindings then keeps them in sync. Child views are looked up once on first access and
 * cached in the private fields.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Localization;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.MarketRangeControl")]
    public class MarketRangeControl : BindableView<MarketRangeControl, IMarketRangeViewModel>
    {
        private IncrementableNumericControl _incrementableNumericControl;

        private CheckBox _marketRangeCheckBox;

        private TextView _pipsTextView;

        /// <summary>
        /// A ConstraintLayout Group, so one visibility change applies to every view it references.
        /// </summary>
        private Group _marketRangeContent;


        public MarketRangeControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }


        protected override int LayoutId => Resource.Layout.MarketRange;


        protected override void CreateBindings(MvxFluentBindingDescriptionSet<MarketRangeControl, IMarketRangeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The editor value binds with validation by property name, and MinValue and MaxValue
            // set the bounds the editor accepts.
            bindingSet
                .BindWithValidation(ValueControl, "Value", vm => vm.Value)
                .BindProperty(ValueControl, "MinValue", model => model.MinValue)
                .BindProperty(ValueControl, "MaxValue", model => model.MaxValue);

            bindingSet
                .BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled);

            // The checkbox and the content group both follow IsEnabled, so unchecking the box
            // hides the group.
            bindingSet
                .BindVisibility(Content, vm => vm.IsEnabled);
        }

        protected override void Localize()
        {
            base.Localize();

            IsEnabledCheckBox.Text = MobileStrings.MarketRange;

            // The pips caption is resolved through the root resolver on every Localize call rather
            // than taken from MobileStrings.
            PipsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }

        public override BindMode Prebind(IMarketRangeViewModel viewModel)
        {
            base.Prebind(viewModel);

            ValueControl.Value = viewModel.Value;
            IsEnabledCheckBox.Checked = viewModel.IsEnabled;
            // Gone on false, so a disabled range leaves no empty space in the layout.
            Content.Visibility = TrueToVisibleFalseToGoneConverter.Instance.Convert(viewModel.IsEnabled, null);

            return BindMode.Start;
        }


        private IncrementableNumericControl ValueControl => _incrementableNumericControl ?? (_incrementableNumericControl = FindViewById<IncrementableNumericControl>(Resource.Id.MarketRange_Control));

        private CheckBox IsEnabledCheckBox => _marketRangeCheckBox ?? (_marketRangeCheckBox = FindViewById<CheckBox>(Resource.Id.MarketRange_Switch));

        private TextView PipsTextView => _pipsTextView ?? (_pipsTextView = FindViewById<TextView>(Resource.Id.MarketRange_Pips));

        private Group Content => _marketRangeContent ?? (_marketRangeContent = FindViewById<Group>(Resource.Id.MarketRange_Content));
    }
}

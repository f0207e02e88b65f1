/*
 * Shared base for protection editors. An enable check box controls a content area, and a numeric
 * pips input is bound to the view model with validation and a default value. Subclasses supply the
 * header used as the check box label, and Localize fills the pips hint from a broker-specific
 * strings provider.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Localization;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class ProtectionControlBase<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : ProtectionControlBase<TView, TViewModel>
        where TViewModel : class, IProtectionViewModel
    {
        /// <summary>
        /// Like the other view accessors, each access repeats the FindViewById lookup.
        /// </summary>
        private View Content => FindViewById(Resource.Id.protectionContentLayout);
        protected CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.isEnabledCheckBox);
        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.incrementableNumericControlEditText);
        private TextView EditTextHint => FindViewById<TextView>(Resource.Id.editText_Hint);

        protected ProtectionControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected abstract string Header { get; }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The content area's visibility and the check box both follow IsEnabled, so the area
            // tracks the same flag the box edits. Validation for the numeric control is keyed by
            // the PipsValue property name. The default value is cast to decimal? to match the
            // control's property.
            bindingSet.BindVisibility(Content, vm => vm.IsEnabled)
                .BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled)
                .BindWithValidation(IncrementableNumericControl, nameof(IProtectionViewModel.PipsValue), vm => vm.PipsValue)
                .BindProperty(IncrementableNumericControl, v => v.DefaultValue, vm => (decimal?)vm.PipsDefaultValue);
        }

        protected override void Localize()
        {
            base.Localize();

            // The provider is resolved from the root container on each Localize call instead of
            // being kept in a field.
            EditTextHint.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
            IsEnabledCheckBox.Text = Header;
        }
    }
}

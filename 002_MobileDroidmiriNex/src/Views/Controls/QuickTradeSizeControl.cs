/*
 * Adapts the shared size control for quick trade: text is end-aligned, error messages are hidden,
 * and the editable spinner carries the size label. Prebind copies the label from the view model
 * straight away, CreateBindings then keeps the spinner label bound to it, and OnLayoutReady
 * configures the spinner once the layout exists.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.SizeControl;
using MvvmCross.Binding.BindingContext;
using static Core.Framework.Extension.Exceptions.ObjectExtensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    /// Register gives the class a Java-visible name, so Android layouts can inflate it by that
    /// name.
    /// </summary>
    [Register("ctrader.QuickTradeSizeControl")]
    public class QuickTradeSizeControl : SizeControl.SizeControl
    {
        private bool _allowEdit;

        public QuickTradeSizeControl(Context context, [NotNull] IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
        }

        public bool AllowEdit
        {
            get => _allowEdit;
            // UsedImplicitly tells JetBrains analysis not to flag this setter as unused.
            [UsedImplicitly]
            set
            {
                _allowEdit = value;
                // Each set is passed on to the spinner, so the spinner follows the last value
                // written.
                EditableBindableSpinner.NotNull().AllowEdit = _allowEdit;
            }
        }

        protected override GravityFlags TextHorizontalGravity => GravityService.GravityEnd;

        protected override bool IsErrorMessageHidden => true;

        private TextView EditableSpinnerLabel => FindViewById<TextView>(Resource.Id.SizeControlEditableSpinnerLabel);

        public override BindMode Prebind([NotNull] ISizeViewModel viewModel)
        {
            base.Prebind(viewModel);
            // The label is copied before bindings exist, so the text shows at once.
            EditableSpinnerLabel.Text = viewModel.SizeValuesViewModel.Label;
            EditableBindableSpinner.LabelText = viewModel.SizeValuesViewModel.Label;
            return BindMode.Any;
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            EditableBindableSpinner.HoldItemSourceOnPickerVisible = true;
            EditableBindableSpinner.TurnOffDisabledState();
        }

        protected override void CreateBindings([NotNull] MvxFluentBindingDescriptionSet<SizeControl.SizeControl, ISizeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindProperty(EditableBindableSpinner, v => v.LabelText, vm => vm.SizeValuesViewModel.Label);
        }
    }
}

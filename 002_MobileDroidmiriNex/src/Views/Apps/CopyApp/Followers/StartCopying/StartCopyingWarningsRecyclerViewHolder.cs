/*
 * Binds one warning or error row in a recycler view from an IWarningViewModel. It sets the message
 * text and its colour. It shows an info button only when the item has a tooltip, wiring that
 * button to the command that shows it.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying
{
    public class StartCopyingWarningsRecyclerViewHolder : BaseRecyclerViewHolder<IWarningViewModel>
    {
        public StartCopyingWarningsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWarningViewModel>, IWarningViewModel> bindingSet)
        {
            bindingSet.BindText(WarningText, vm => vm.Message);
            // The whole view model is passed to the converter, not a single property, so the
            // converter can choose the colour resource id from the item's state.
            bindingSet.BindTextColorResourceId(WarningText, vm => vm, WarningViewModelErrorStateToTextColorIdConverter.Instance);
            bindingSet.BindVisibility(InfoButton, vm => vm.HasTooltip);
            // Both the click and the enabled state of the button come from ShowTooltipCommand.
            bindingSet.BindClickAndEnability(InfoButton, vm => vm.ShowTooltipCommand);
        }

        private TextView WarningText => FindViewById<TextView>(2131233361);

        private ImageView InfoButton => FindViewById<ImageView>(2131233360);
    }
}

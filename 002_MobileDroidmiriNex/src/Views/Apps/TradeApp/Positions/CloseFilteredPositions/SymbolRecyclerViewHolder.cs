/*
 * Binds one row of the selectable symbol list. A check box is kept in two-way sync with the row's
 * IsSelected flag. A text view shows the symbol name with its positions count and runs the toggle
 * command when tapped.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class SymbolRecyclerViewHolder : BaseRecyclerViewHolder<ISelectableSymbolViewModel>
    {
        public SymbolRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectableSymbolViewModel>, ISelectableSymbolViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // TwoWay lets a tap on the check box write IsSelected back to the row's view model,
            // while changes made in the model also update the box.
            bindingSet.BindChecked(SymbolCheckBox, model => model.IsSelected, global::MvvmCross.Binding.MvxBindingMode.TwoWay);
            // Tapping the label runs ToggleSelectedCommand, and the label is enabled only while
            // that command can run.
            bindingSet.BindClickAndEnability(SymbolNameWithPositionsCountTextView, model => model.ToggleSelectedCommand)
                .BindText(SymbolNameWithPositionsCountTextView, model => model.SymbolNameWithPositionsCount);
        }

        CheckBox SymbolCheckBox => FindViewById<CheckBox>(Resource.Id.symbolViewCheckBox);
        TextView SymbolNameWithPositionsCountTextView => FindViewById<TextView>(Resource.Id.symbolViewSymbolNameWithPositionsCount);
    }
}

/*
 * Supplies the footer row of the positions list: a single close-positions button whose click,
 * enabled state, caption and visibility follow the positions tab view model. The bindings come
 * from CreateBindings, and Localize separately writes a localized caption ending in an ellipsis.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions
{
    public class
        PositionsFooterRecyclerViewHolder : BaseRecyclerViewHolder<IPositionsTabViewModel>
    {
        public PositionsFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        {
        }

        /// <summary>
        /// Looked up through FindViewById on every access, so each use below does a fresh search of
        /// the item view.
        /// </summary>
        Button ClosePositionsButton
        {
            get { return FindViewById<Button>(Resource.Id.ClosePositionsButton); }
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPositionsTabViewModel>, IPositionsTabViewModel>
                bindingSet)
        {
            // Base bindings are added first, and the button bindings are chained onto the same set
            // afterwards.
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindClickAndEnability(ClosePositionsButton, model => model.ClosePositionsCommand)
                .BindText(ClosePositionsButton, model => model.ClosePositionsCommandText)
                .BindVisibility(ClosePositionsButton, model => model.IsClosePositionsCommandVisible);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The bound ClosePositionsCommandText also writes this Text, so whichever of the two
            // is applied last decides the caption.
            ClosePositionsButton.Text =
                LocalizedStrings.MobileStrings.ClosePositions + "...";
        }
    }
}

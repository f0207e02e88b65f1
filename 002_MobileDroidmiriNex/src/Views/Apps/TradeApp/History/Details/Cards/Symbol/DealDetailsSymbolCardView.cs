/*
 * Fills the symbol card of the deal details screen from an IDealDetailsSymbolCardViewModel.
 * CreateBindings shows the symbol name, description and the opening and closing directions, takes
 * most titles from the view model, and toggles the closing direction row. Localize sets only the
 * two direction titles from localized strings. Child views are looked up by id on each access from
 * the layout named by LayoutId.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Symbol;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Symbol
{
    /// <summary>
    /// Register gives the class a fixed Java name that layouts can use.
    /// </summary>
    [Register("ctrader.DealDetailsSymbolCardView")]
    public class DealDetailsSymbolCardView: BindableView<DealDetailsSymbolCardView, IDealDetailsSymbolCardViewModel>
    {
            public DealDetailsSymbolCardView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.DealDetailsSymbolCardView;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DealDetailsSymbolCardView, IDealDetailsSymbolCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(SymbolNameValueTextView, model => model.SymbolName);
            bindingSet.BindText(SymbolDescriptionValueTextView, model => model.SymbolDescription);
            bindingSet.BindText(OpeningDirectionValueTextView, model => model.OpeningDirection);
            bindingSet.BindText(ClosingDirectionValueTextView, model => model.ClosingDirection);
            // The card title and the symbol name title both show SymbolNameTitle, so the heading
            // and the row label always carry the same text.
            bindingSet.BindText(CardTitleView, model => model.SymbolNameTitle);
            bindingSet.BindText(SymbolNameTitleView, model => model.SymbolNameTitle);
            // Symbol titles come from the view model, so only the direction titles are set in
            // Localize.
            bindingSet.BindText(SymbolDescriptionTitleTextView, model => model.SymbolDescriptionTitle);

            // Closing direction has no Group, so its title and value are each bound to the same
            // flag to appear and vanish together. Opening direction has no visibility flag here.
            bindingSet.BindVisibility(ClosingDirectionTitleTextView, model => model.IsClosingDirectionVisible);
            bindingSet.BindVisibility(ClosingDirectionValueTextView, model => model.IsClosingDirectionVisible);
        }

        protected override void Localize()
        {
           base.Localize();

           OpeningDirectionTitleTextView.Text = MobileStrings.DealDetails_OpeningDirection;
           ClosingDirectionTitleTextView.Text = MobileStrings.DealDetails_ClosingDirection;
        }

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the result, so these
        /// ids must exist in the inflated layout.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_CardTitleView);
        private TextView SymbolNameTitleView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_SymbolNameTitleView);
        private TextView SymbolNameValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_SymbolNameValueView);
        private TextView SymbolDescriptionTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_SymbolDescriptionTitleView);
        private TextView SymbolDescriptionValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_SymbolDescriptionValueView);
        private TextView OpeningDirectionTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_OpeningDirectionTitleView);
        private TextView OpeningDirectionValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_OpeningDirectionValueView);
        private TextView ClosingDirectionTitleTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_ClosingDirectionTitleView);
        private TextView ClosingDirectionValueTextView => FindViewById<TextView>(Resource.Id.DealDetailsSymbolCardView_ClosingDirectionValueView);
    }
}

/*
 * Builds a symbol picker control from a search box, two icons and a list. The search box is bound
 * two-way to the search text, with its hint taken from the view model. A search icon shows only
 * while that text is null or empty; a clear icon shows otherwise and runs the clear command. The
 * list's header binds to the whole view model and its rows to the selectable symbols. Localize
 * fills the section label from a broker-specific strings provider and styles the hint.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Application;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Register sets the Java-side type name, which layout files can use to inflate this control.
    /// </summary>
    [Register("mirinex.SymbolSearchView")]
    public class SymbolSearchView : Controls.BindableView<SymbolSearchView, ISymbolSearchViewModel>
    {
        public SymbolSearchView(Context context)
            : base(context, null)
        {
        }

        public SymbolSearchView(Context context, Android.Util.IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_search_view;

        protected override void Localize()
        {
            base.Localize();
            // The label text comes from the IBrokerSpecificStringsProvider resolved through
            // RootResolver, not from the view model.
            SymbolsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbols;
            SymbolSearchTextView.SetHintTextAppearance(Resource.Style.TextAppearance_App_Grey1);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSearchView, ISymbolSearchViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The two converters are opposites, so exactly one icon is visible. Empty or null text
            // shows the search image, and any typed text shows the clear image instead.
            bindingSet.BindVisibility(SearchImage, model => model.SymbolSearchText, NullOrEmptyStringToVisibleOtherwiseGoneConverter.Instance);
            bindingSet.BindClickAndEnability(CancelSearchImage, model => model.ClearSymbolSearchTextCommand)
                .BindVisibility(CancelSearchImage, model => model.SymbolSearchText, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);

            // Two-way binding lets typing update SymbolSearchText, and running
            // ClearSymbolSearchTextCommand clears the box.
            bindingSet.BindProperty(SymbolSearchTextView, v => v.Text, vm => vm.SymbolSearchText, global::MvvmCross.Binding.MvxBindingMode.TwoWay)
                .BindProperty(SymbolSearchTextView, "TextViewHint", model => model.FindSymbolHint);

            // Each row becomes a SymbolRecyclerViewHolder and the header an
            // AllSymbolsRecyclerViewHolder. The header's context is the whole search view model,
            // while rows get items of SelectableSymbolsList.
            SymbolsListDecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new SymbolRecyclerViewHolder(itemView, context));
            SymbolsListDecoratedRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new AllSymbolsRecyclerViewHolder(itemView, context));
            bindingSet.BindHeaderContext(SymbolsListDecoratedRecyclerView, vm => vm)
                .BindItemsSource(SymbolsListDecoratedRecyclerView, vm => vm.SelectableSymbolsList);
        }

        TextView SymbolsTextView => FindViewById<TextView>(Resource.Id.symbolSearchViewMarketGroupText);

        DecoratedEditText SymbolSearchTextView => FindViewById<DecoratedEditText>(Resource.Id.symbolSearchViewSymbolText);
        ImageView SearchImage => FindViewById<ImageView>(Resource.Id.symbolSearchViewSearchImage);
        ImageView CancelSearchImage => FindViewById<ImageView>(Resource.Id.symbolSearchViewCancelSearch);
        Controls.RecyclerView.DecoratedRecyclerView SymbolsListDecoratedRecyclerView => FindViewById<Controls.RecyclerView.DecoratedRecyclerView>(Resource.Id.symbolSearchViewSymbolsList);
    }
}

/*
 * Shows a market depth card with order book rows, a see-more button, and a closed-market panel
 * that gives the next session start and the time left until it. One flag drives most of the
 * layout: MarketDepthTradingAvailabilityViewModel.IsTradingActive. When it is true, the button and
 * the recycler are visible; when false, the closed group is visible instead. The view also binds
 * two properties of its own, CollectionIsEmpty and TradingIsActive, and both setters call
 * RefreshNoAvailableDataTextViewVisibility. As a result, the no-data text appears only when
 * trading is active and the collection is empty. Localize sets the fixed texts.
 */
using Android.Content;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [global::Android.Runtime.Register("mirinex.SymbolInfoMarketDepthCardView")]
    public class SymbolInfoMarketDepthCardView : BindableView<SymbolInfoMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel>
    {
        /// <summary>
        /// Both fields start false, so the no-data text stays hidden until the bindings push
        /// values.
        /// </summary>
        private bool _collectionIsEmpty;
        private bool _tradingIsActive;

        public SymbolInfoMarketDepthCardView(Context context) : base(context)
        {
        }

        public SymbolInfoMarketDepthCardView(Context context, global::Android.Util.IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.v_symbol_info_market_depth_card_layout;
        
        /// <summary>
        /// The binding to IsTradingActive writes this property. Each set works out the no-data
        /// text's visibility again.
        /// </summary>
        public bool TradingIsActive
        {
            get => _tradingIsActive;
            set
            {
                _tradingIsActive = value;

                RefreshNoAvailableDataTextViewVisibility();
            }
        }
        
        /// <summary>
        /// The binding to CollectionViewModel.IsEmpty writes this property. Like TradingIsActive,
        /// each set refreshes the no-data text.
        /// </summary>
        public bool CollectionIsEmpty
        {
            get => _collectionIsEmpty;
            set
            {
                _collectionIsEmpty = value;

                RefreshNoAvailableDataTextViewVisibility();
            }
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoMarketDepthCardView, ISymbolOverviewMarketDepthCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Rows use MarketDepthItemRecyclerViewHolder from the MarketDepth views namespace.
            SymbolInfoMarketDepthRecyclerView.SetViewHolderCreator((itemView, context) => new MarketDepthItemRecyclerViewHolder(itemView, context));

            // Both the click and the enabled state of the see-more button are bound to
            // NavigateToMarketDepthPageCommand.
            bindingSet.BindClickAndEnability(ToMarketDepthPageButton, vm => vm.NavigateToMarketDepthPageCommand)
                      .BindVisibility(ToMarketDepthPageButton, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
                      .BindItemsSource(SymbolInfoMarketDepthRecyclerView, vm => vm.CollectionViewModel.UIThreadCollection)
                      .BindVisibility(SymbolInfoMarketDepthRecyclerView, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
                      .BindVisibility(MarketIsClosedGroup, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive, FalseToVisibleTrueToGoneConverter.Instance)
                      .BindProperty(this, v => v.CollectionIsEmpty, vm => vm.CollectionViewModel.IsEmpty)
                      .BindProperty(this, v => v.TradingIsActive, vm => vm.MarketDepthTradingAvailabilityViewModel.IsTradingActive)
                      .BindText(NextSessionDate, vm => vm.MarketDepthTradingAvailabilityViewModel.StartTimeOfNextSession, StringFormatConverter.Instance, LocalizedStrings.MobileStrings.MarketDepthView_NextSessionStartsOn + " {0:dd/MM/yyyy HH:mm:ss}")
                      .BindText(TimeTillNextSession, vm => vm.MarketDepthTradingAvailabilityViewModel.TimeToNextOpenSession, NullableTimeSpanToStringConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();

            ToMarketDepthPageButton!.Text = LocalizedStrings.MobileStrings.SeeMore;
            TitleTextView!.Text = LocalizedStrings.MobileStrings.DepthOfMarketStandard;
            // The closed-market notice and the pending-order hint are joined with two spaces into
            // one text view.
            MarketIsClosedTextView!.Text = LocalizedStrings.MobileStrings.Trading_TheMarketForThisSymbolIsClosed + "  " + LocalizedStrings.MobileStrings.MarketDepthView_YouCanSetANewPendingOrder;
            NoAvailableData.Text = LocalizedStrings.MobileStrings.NoAvailableData;
        }

        private void RefreshNoAvailableDataTextViewVisibility()
        {
            // ToViewState turns the combined flag into a visibility. For example, an active market
            // with an empty book shows the text, while a closed market with an empty book hides it
            // and the closed group is shown instead.
            NoAvailableData.Visibility = (CollectionIsEmpty && TradingIsActive).ToViewState();
        }
        
        private DecoratedRecyclerView? SymbolInfoMarketDepthRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbolInfoMarketDepthRecyclerView);
        
        private global::Android.Widget.Button? ToMarketDepthPageButton => FindViewById<global::Android.Widget.Button>(Resource.Id.toMarketDepthPageButton);
        
        private global::Android.Widget.TextView? TitleTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.symbolInfoTitle);
        
        private Group? MarketIsClosedGroup => FindViewById<Group>(Resource.Id.marketIsClosedGroup);
        
        private global::Android.Widget.TextView? MarketIsClosedTextView => FindViewById<global::Android.Widget.TextView>(Resource.Id.marketIsClosedTextView);
        
        private global::Android.Widget.TextView? NextSessionDate => FindViewById<global::Android.Widget.TextView>(Resource.Id.nextSessionDate);
        
        private global::Android.Widget.TextView TimeTillNextSession => FindViewById<global::Android.Widget.TextView>(Resource.Id.timeTillNextSession);

        /// <summary>
        /// This property is read from both Localize and the refresh method, and each read repeats
        /// the FindViewById lookup.
        /// </summary>
        private global::Android.Widget.TextView NoAvailableData => FindViewById<global::Android.Widget.TextView>(Resource.Id.no_available_data);
    }
}

/*
 * Shows a chart card whose ChartView is swapped in to match the view model's ChartViewModel, and
 * sends double clicks on the card to a full-screen chart command. It listens for two events: data
 * context changes, and the view model's ChartViewModelCreated event. On a context change it moves
 * the ChartViewModelCreated subscription from the old view model to the new one, then rebuilds the
 * chart. A rebuild happens only when the chart model differs from the one already shown.
 * _previousDataContext records which view model holds the subscription so it can be removed later.
 * Attaching to the window registers the handlers again, and detaching removes them.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using System;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [global::Android.Runtime.Register("mirinex.SymbolInfoChartCardView")]
    public class SymbolInfoChartCardView : BindableView<SymbolInfoChartCardView, ISymbolOverviewChartCardViewModel>
    {
        /// <summary>
        /// The view model that last got the ChartViewModelCreated subscription. It is updated after
        /// each resubscribe so the next unsubscribe detaches from the right object.
        /// </summary>
        private ISymbolOverviewChartCardViewModel? _previousDataContext;
        /// <summary>
        /// The chart shown now, or null before one is built. Its DataContext is compared with the
        /// current chart model to decide whether to rebuild.
        /// </summary>
        private ChartView? _chartView;

        public SymbolInfoChartCardView(Android.Content.Context context, global::Android.Util.IAttributeSet? attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.v_symbol_info_chart_card_layout;

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        protected override void OnBeforeInflate()
        {
            // This first registration happens before inflation. OnLayoutAttachedToWindow removes
            // the handler before adding it, so these calls never leave it registered twice.
            BindingContext.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object? sender, EventArgs e)
        {
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();

            // This runs only after resubscribing, because the unsubscribe step must still see the
            // old value.
            _previousDataContext = DataContext;
        }

        private void ResubscribeToDataContextIfPossible()
        {
            UnsubscribeFromPreviousDataContextIfPossible();
            SubscribeToDataContextIfPossible();
        }

        private void SubscribeToDataContextIfPossible()
        {
            if (DataContext != null)
            {
                DataContext.ChartViewModelCreated += RecreateChartViewIfNeeded;
            }
        }

        private void RecreateChartViewIfNeeded()
        {
            var chartViewModel = DataContext?.ChartViewModel;
            
            // A rebuild needs a chart model, an inflated layout, and either no chart or a chart
            // bound to another model. For example, a second ChartViewModelCreated event that
            // carries the same model leaves the existing chart in place.
            if (chartViewModel != null && IsLayoutInflated && (_chartView == null || _chartView.DataContext != chartViewModel))
            {
                if (_chartView != null)
                {
                    ContentFrameLayout?.RemoveView(_chartView);
                }

                _chartView = new ChartView(Context)
                {
                    DataContext = DataContext?.ChartViewModel
                };
                
                // Index 0 puts the chart first among the frame's children, so any later children
                // are drawn above it.
                ContentFrameLayout?.AddView(_chartView, 0);
            }
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // Removing before adding leaves exactly one registration from these lines after
            // repeated attaches, even though OnBeforeInflate also added the handler.
            BindingContext.DataContextChanged -= OnDataContextChanged;
            BindingContext.DataContextChanged += OnDataContextChanged;

            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();

            _previousDataContext = DataContext;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            // Detaches from the view model recorded last, so ChartViewModelCreated can no longer
            // rebuild a chart while the view is off screen.
            UnsubscribeFromPreviousDataContextIfPossible();

            // This handler is added back when the layout is attached to the window again.
            BindingContext.DataContextChanged -= OnDataContextChanged;

            base.OnLayoutDetachedFromWindow();
        }

        private void UnsubscribeFromPreviousDataContextIfPossible()
        {
            if (_previousDataContext != null)
            {
                _previousDataContext.ChartViewModelCreated -= RecreateChartViewIfNeeded;
            }
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolInfoChartCardView, ISymbolOverviewChartCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The top buttons view gets the whole card view model as its data context. A double
            // click on the card runs ShowFullScreenChartCommand.
            bindingSet.BindDataContext(EmbeddedChartTopButtonsView, vm => vm)
                      .BindDoubleClick(this, vm => vm.ShowFullScreenChartCommand);
        }
        
        private global::Android.Widget.FrameLayout? ContentFrameLayout => FindViewById<global::Android.Widget.FrameLayout>(Resource.Id.contentFrameLayout);
        
        private EmbeddedChartTopButtonsView? EmbeddedChartTopButtonsView => FindViewById<EmbeddedChartTopButtonsView>(Resource.Id.embeddedChartTopButtons);
    }
}

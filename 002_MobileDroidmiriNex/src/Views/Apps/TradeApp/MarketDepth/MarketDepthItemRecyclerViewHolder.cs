/*
 * Renders one market depth row: volume and price text for the bid and ask sides, plus one
 * horizontal bar per side whose width is that side's volume ratio times the width of the bar's
 * wrapper. The two inputs arrive independently: the ratio comes through binding and the wrapper
 * width from layout. Each is therefore cached in a field, and a change to either triggers a
 * recomputation in RefreshPercentageLineWidth. The layout-change and data-context-change handlers
 * are registered only between OnAttachedToWindow and OnDetachedFromWindow.
 */
using System;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Common.Domain.Symbols.Quotes;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthItemRecyclerViewHolder : BaseRecyclerViewHolder<IMarketDepthItemViewModel>
    {
        /// <summary>
        /// Holds the last ratio delivered by binding for each side. It is null until a value
        /// arrives and is drawn as zero while null.
        /// </summary>
        private decimal? _askRatioBetweenVolumeAndMaxVolume;
        private decimal? _bidRatioBetweenVolumeAndMaxVolume;
        /// <summary>
        /// Holds the last accepted measured width in pixels of each side's wrapper. Zero means not
        /// yet measured, and it suppresses any bar update for that side.
        /// </summary>
        private int _overallAskPercentageLineWrapperWidth;
        private int _overallBidPercentageLineWrapperWidth;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MarketDepthItemRecyclerViewHolder");

        public MarketDepthItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// The binding writes through this setter, so every new ratio immediately resizes the ask
        /// bar against the cached wrapper width; the bid property below works the same way.
        /// </summary>
        private decimal? AskRatioBetweenVolumeAndMaxVolume
        {
            get => _askRatioBetweenVolumeAndMaxVolume;
            set
            {
                _askRatioBetweenVolumeAndMaxVolume = value;
                RefreshAskPercentageLineWidth();
            }
        }

        private decimal? BidRatioBetweenVolumeAndMaxVolume
        {
            get => _bidRatioBetweenVolumeAndMaxVolume;
            set
            {
                _bidRatioBetweenVolumeAndMaxVolume = value;
                RefreshBidPercentageLineWidth();
            }
        }

        #region Bindings

        /// <summary>
        /// Prices pass through a formatting converter, while volumes are bound as text directly.
        /// The two ratio bindings are one-way into this holder's properties because the bar width
        /// is applied in code rather than through a bound view property.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMarketDepthItemViewModel>, IMarketDepthItemViewModel> bindingSet)
        {
            bindingSet
                .BindText(BidVolume, vm => vm.BidViewModel.Volume)
                .BindText(AskVolume, vm => vm.AskViewModel.Volume)
                .BindText(BidPrice, vm => vm.BidViewModel.Price, MarketDepthQuoteToFormattedStringConverter.Instance)
                .BindText(AskPrice, vm => vm.AskViewModel.Price, MarketDepthQuoteToFormattedStringConverter.Instance)
                .BindOneWay(this, (v, value) => v.BidRatioBetweenVolumeAndMaxVolume = value, vm => vm.BidViewModel.RatioBetweenVolumeAndMaxVolume)
                .BindOneWay(this, (v, value) => v.AskRatioBetweenVolumeAndMaxVolume = value, vm => vm.AskViewModel.RatioBetweenVolumeAndMaxVolume);
        }

        #endregion

        /// <summary>
        /// When the row is given a new item, both bars are recomputed from the current ratios
        /// against the already cached widths, without waiting for a layout pass.
        /// </summary>
        private void OnDataContextChanged(object sender, EventArgs e)
        {
            RefreshAskPercentageLineWidth();
            RefreshBidPercentageLineWidth();
        }

        /// <summary>
        /// Attached to the item view's LayoutChange, so the wrapper widths are re-read after each
        /// layout pass.
        /// </summary>
        private void RefreshIndicatorWrapperWidthCachedValue(object sender, View.LayoutChangeEventArgs e)
        {
            CacheAndRefreshBidPercentageLineWrapperWidth();
            CacheAndRefreshAskPercentageLineWrapperWidth();
        }

        /// <summary>
        /// Stores the width and redraws the bid bar only when the width is usable and has changed.
        /// Zero (not yet laid out) and the int extremes are ignored, so the previously cached width
        /// stays in effect.
        /// </summary>
        private void CacheAndRefreshBidPercentageLineWrapperWidth()
        {
            if (BidIndicatorWrapper == null)
                return;

            var newWidth = BidIndicatorWrapper.Width;

            if (newWidth == 0 || newWidth == int.MinValue || newWidth == int.MaxValue)
                return;

            if (newWidth != _overallBidPercentageLineWrapperWidth)
            {
                _overallBidPercentageLineWrapperWidth = newWidth;
                RefreshBidPercentageLineWidth();
            }
        }

        /// <summary>
        /// Ask-side twin of the bid method above, with the same rejection rules and its own cached
        /// field.
        /// </summary>
        private void CacheAndRefreshAskPercentageLineWrapperWidth()
        {
            if (AskIndicatorWrapper == null)
                return;

            var newWidth = AskIndicatorWrapper.Width;

            if (newWidth == 0 || newWidth == int.MinValue || newWidth == int.MaxValue)
                return;

            if (newWidth != _overallAskPercentageLineWrapperWidth)
            {
                _overallAskPercentageLineWrapperWidth = newWidth;
                RefreshAskPercentageLineWidth();
            }
        }

        /// <summary>
        /// Handlers are added here and removed in OnDetachedFromWindow. Attach and detach must stay
        /// paired, or the same handler would be added twice and fire twice.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            ItemView.LayoutChange += RefreshIndicatorWrapperWidthCachedValue;
            BindingContext.DataContextChanged += OnDataContextChanged;

            // Reads the bid wrapper width right away, because layout may already have happened
            // before the LayoutChange handler was attached.
            CacheAndRefreshBidPercentageLineWrapperWidth();
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            ItemView.LayoutChange -= RefreshIndicatorWrapperWidthCachedValue;
            BindingContext.DataContextChanged -= OnDataContextChanged;
        }

        /// <summary>
        /// A recycled holder re-reads the bid wrapper width before it is reused for another item.
        /// </summary>
        public override void OnViewRecycled()
        {
            base.OnViewRecycled();

            CacheAndRefreshBidPercentageLineWrapperWidth();
        }

        /// <summary>
        /// The ask bar is anchored to the start edge of its wrapper, while the bid bar below is
        /// anchored to the end edge.
        /// </summary>
        private void RefreshAskPercentageLineWidth()
        {
            RefreshPercentageLineWidth(AskPercentageLine, GravityFlags.Start, AskRatioBetweenVolumeAndMaxVolume, _overallAskPercentageLineWrapperWidth);
        }

        private void RefreshBidPercentageLineWidth()
        {
            RefreshPercentageLineWidth(BidPercentageLine, GravityFlags.End, BidRatioBetweenVolumeAndMaxVolume, _overallBidPercentageLineWrapperWidth);
        }

        /// <summary>
        /// Computes width = wrapperWidth × ratio and replaces the bar's layout params; for example,
        /// a 300 px wrapper with ratio 0.4 gives a 120 px bar. Nothing changes when there is no
        /// data context, no bar or layout params, or while the wrapper is unmeasured (width 0).
        /// </summary>
        private void RefreshPercentageLineWidth(View percentageLine, GravityFlags lineGravity, decimal? ratioBetweenVolumeAndMaxVolume, int wrapperWidth)
        {
            if (DataContext == null || percentageLine?.LayoutParameters == null)
                return;

            // A missing ratio produces a zero-width bar instead of leaving the width from the
            // previous item.
            ratioBetweenVolumeAndMaxVolume ??= decimal.Zero;

            if (wrapperWidth == 0)
                return;

            var newLineWidth = wrapperWidth * ratioBetweenVolumeAndMaxVolume.Value;

            // Out-of-range results are logged and clamped into 0..wrapperWidth. For example, ratio
            // 1.2 on a 300 px wrapper is logged and drawn at 300 px.
            if (newLineWidth < decimal.Zero)
            {
                _logger.Info($"{nameof(wrapperWidth)}={wrapperWidth}, ratio={ratioBetweenVolumeAndMaxVolume}, {nameof(newLineWidth)}={newLineWidth}");
                _logger.Error($"CTXM-10907 newLineWidth is less then zero");
                newLineWidth = decimal.Zero;
            }

            if (newLineWidth > wrapperWidth)
            {
                _logger.Info($"{nameof(wrapperWidth)}={wrapperWidth}, ratio={ratioBetweenVolumeAndMaxVolume}, {nameof(newLineWidth)}={newLineWidth}");
                _logger.Error($"CTXM-10907 newLineWidth is more then wrapperWidth");
                newLineWidth = wrapperWidth;
            }

            // The int cast truncates toward zero, so 120.9 becomes 120. The current height is
            // kept, and a new FrameLayout params object carries the gravity.
            percentageLine.LayoutParameters = new FrameLayout.LayoutParams((int)newLineWidth, percentageLine.LayoutParameters.Height, lineGravity);
        }

        #region Fields

        /// <summary>
        /// Views are looked up by id on each access; the wrapper lookups may return null, which the
        /// cache methods check.
        /// </summary>
        private TextView BidVolume => FindViewById<TextView>(Resource.Id.market_depth_bid_volume_text_view);
        private TextView BidPrice => FindViewById<TextView>(Resource.Id.market_depth_bid_price_text_view);
        private TextView AskVolume => FindViewById<TextView>(Resource.Id.market_depth_ask_volume_text_view);
        private TextView AskPrice => FindViewById<TextView>(Resource.Id.market_depth_ask_price_text_view);
        private View BidPercentageLine => FindViewById<View>(Resource.Id.market_depth_bid_percentage_line_view);
        private View AskPercentageLine => FindViewById<View>(Resource.Id.market_depth_ask_percentage_line_view);
        private FrameLayout AskIndicatorWrapper => FindViewById<FrameLayout>(Resource.Id.market_depth_ask_indicator_wrapper);
        private FrameLayout BidIndicatorWrapper => FindViewById<FrameLayout>(Resource.Id.market_depth_bid_indicator_wrapper);

        #endregion
    }
}

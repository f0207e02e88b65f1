/*
 * Shared state for trade buttons: trade side, trend direction, enabled state, price visibility and
 * the current quote. Each setter stores the value and calls a hook that subclasses override to
 * update their views. Enabled, TrendDirection and TradeSide call their hooks on every set.
 * HasPrice and Quote skip values equal to the current ones. The constructor reads three custom
 * layout attributes.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    using Android.Content;
    using Android.Widget;
    using AndroidX.Core.View;
    using Common.Domain.Symbols.Quotes;
    using Common.Domain.Symbols.Trend;
    using Common.Domain.Traders;
    using Mobile.Droid.miriNex.Extensions;

    public abstract class TradeButtonBase : FrameLayout
    {
        private bool _hasPrice;
        private Quote? _quote;
        private TradeSide _tradeSide;
        private TrendDirection _trendDirection;

        protected TradeButtonBase(Context context, Android.Util.IAttributeSet attrs)
            : base(context, attrs)
        {
            // The using declaration disposes the attribute array when the constructor ends, after
            // all three values are read.
            using var attributes = context.ObtainUnsortedStyledAttributes(
                attrs,
                new[]
                {
                    Resource.Attribute.hasPrice,
                    Resource.Attribute.hasTrendDirectionIndicator,
                    Resource.Attribute.trendDirectionIndicatorGravity
                });

            // Indices 0, 1 and 2 follow the order of the attribute array above. The defaults are
            // hasPrice true, no trend indicator and gravity 0.
            _hasPrice = attributes.GetBoolean(
                0,
                true);

            HasTrendDirectionIndicator = attributes.GetBoolean(
                1,
                false);

            TrendDirectionIndicatorGravity = attributes.GetInt(
                2,
                0);
        }

        protected int TrendDirectionIndicatorGravity { get; }

        protected bool HasTrendDirectionIndicator { get; }

        public override bool Enabled
        {
            get => base.Enabled;

            set
            {
                base.Enabled = value;
                // The hook runs even when the value has not changed.
                OnEnabledChanged();
            }
        }

        public TrendDirection TrendDirection
        {
            get => _trendDirection;

            set
            {
                // The hook runs on every set, even with an unchanged value, so subclasses restyle
                // each time.
                _trendDirection = value;
                OnTrendDirectionChanged(value);
            }
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;

            set
            {
                _tradeSide = value;
                OnTradeSideChanged();
            }
        }

        public bool HasPrice
        {
            get => _hasPrice;

            set
            {
                // Only a real change calls OnHasPriceChanged.
                if (HasPrice.Equals(value))
                    return;

                _hasPrice = value;
                OnHasPriceChanged();
            }
        }
        
        public Quote? Quote
        {
            get => _quote;

            set
            {
                // Equal quotes are ignored, so the price text is reformatted only when the quote
                // changes.
                if (Quote.Equals(value))
                    return;

                _quote = value;
                OnQuoteChanged();
            }
        }

        /// <summary>
        /// The base hooks do nothing, so overrides may skip calling them.
        /// </summary>
        protected virtual void OnEnabledChanged()
        {
        }

        protected virtual void OnTrendDirectionChanged(TrendDirection value)
        {
        }

        protected virtual void OnQuoteChanged()
        {
        }

        protected virtual void OnHasPriceChanged()
        {
        }

        protected virtual void OnTradeSideChanged()
        {
        }
    }
}

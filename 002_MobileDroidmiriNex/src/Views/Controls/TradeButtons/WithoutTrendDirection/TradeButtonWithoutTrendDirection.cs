/*
 * Renders a buy or sell trade button that shows the side label and the current spot price.
 * TradeSide, Quote, TapTradeMode and Enabled are set from outside, usually through bindings. Each
 * setter updates only the parts that depend on that value, and every change that affects
 * appearance goes through UpdateColors. In TapTradeMode.None the button is filled with the side's
 * drawable and uses the fixed text_46 color. In every other mode it gets a bordered drawable and
 * text in the side's color, so the look signals whether tapping trades directly. The Enabled state
 * is passed to each converter, so a disabled button gets its own variant of each resource.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Common.Domain.Symbols.Quotes;
using JetBrains.Annotations;
using Mobile.Analytics;
using Mobile.ViewModels.Services;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using R = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection
{
    [Register("ctrader.TradeButtonWithoutTrendDirection")]
    public class TradeButtonWithoutTrendDirection : FrameLayout
    {
        /// <summary>
        /// These views exist only after the constructor has inflated the layout, and each access
        /// looks them up by id again.
        /// </summary>
        private LinearLayout LinearLayout => FindViewById<LinearLayout>(Resource.Id.linear_layout);
        private TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.current_spot_price_text_view);
        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.trade_side_text_view);

        private Quote? _quote;
        private TapTradeMode _tapTradeMode;
        private TradeSide _tradeSide;
        private const int LayoutResource = Resource.Layout.trade_button_without_trend_direction;

        public TradeButtonWithoutTrendDirection(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // attachToRoot is true, so the layout's children become children of this FrameLayout
            // and FindViewById on this view finds them.
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;
            [UsedImplicitly]
            set
            {
                _tradeSide = value;
                // There is no equality check here: Buy shows R.Buy and any other side shows
                // R.Sell, and the colors are recomputed on every set.
                TradeSideTextView.Text = TradeSide == TradeSide.Buy ? R.Buy : R.Sell;

                UpdateColors();
            }
        }

        public Quote? Quote
        {
            get => _quote;
            [UsedImplicitly]
            set
            {
                // This is Nullable equality, so null set over null, or an equal quote, skips the
                // text update.
                if (Quote.Equals(value))
                {
                    return;
                }

                _quote = value;
                // The text is set as Spannable so that any styling spans in the converter's result
                // are kept.
                CurrentSpotPriceTextView.SetText(QuoteToFormattedStringConverter.Instance.Convert(Quote), TextView.BufferType.Spannable);
            }
        }

        public TapTradeMode TapTradeMode
        {
            get => _tapTradeMode;
            [UsedImplicitly]
            set
            {
                if (_tapTradeMode == value)
                {
                    return;
                }

                _tapTradeMode = value;
                UpdateColors();
            }
        }

        /// <summary>
        /// Overridden because both converters take Enabled, so toggling it must refresh the
        /// background and text colors.
        /// </summary>
        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;
                UpdateColors();
            }
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Recoloring on attach covers a button whose setters never ran, using the default
            // TradeSide and TapTradeMode.
            UpdateColors();
        }

        private void UpdateColors()
        {
            LinearLayout.SetBackgroundResource(GetBackgroundResource());

            Color color = GetTextColorResource().ColorFromResourceId();
            TradeSideTextView.SetTextColor(color);
            CurrentSpotPriceTextView.SetTextColor(color);
        }

        private int GetTextColorResource()
        {
            // Example: TapTradeMode.None gives text_46 whatever the side. Any other mode with Buy
            // and enabled gives the converter's enabled Buy color.
            return TapTradeMode == TapTradeMode.None
                ? Resource.Color.text_46
                : TradeSideToColorResourceIdConverter.Convert(TradeSide, Enabled);
        }

        private int GetBackgroundResource()
        {
            // Filled and bordered drawables are chosen by the same TapTradeMode test as the text
            // color, so background and text always switch together.
            return TapTradeMode == TapTradeMode.None
                ? TradeSideToFilledDrawableConverter.Convert(TradeSide, Enabled)
                : TradeSideToBorderDrawableConverter.Convert(TradeSide, Enabled);
        }
    }
}

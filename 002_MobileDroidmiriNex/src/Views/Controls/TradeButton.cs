/*
 * The standard trade button, colored by trend direction. TradeButtonBase's On...Changed hooks
 * update the inflated child views, and UpdateInternalButton applies text appearance and border
 * together. Layout attributes read by the base constructor decide whether the trend indicator is
 * shown and which top corner it sits in.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    using Android.Content;
    using Android.Util;
    using Android.Views;
    using Android.Widget;
    using Converters;
    using Common.Domain.Symbols.Quotes;
    using Common.Domain.Symbols.Trend;
    using Mobile.Droid.miriNex.Extensions;

    public abstract class TradeButton : TradeButtonBase
    {
        private const int LayoutResource = Resource.Layout.TradeButton;

        protected TradeButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutResource, this, true);

            // The trend indicator is shown only when the hasTrendDirectionIndicator attribute is
            // true; otherwise it is Gone.
            TrendDirectionTextView.Visibility = HasTrendDirectionIndicator ? ViewStates.Visible : ViewStates.Gone;

            ((FrameLayout.LayoutParams)TrendDirectionTextView.LayoutParameters).Gravity =
                (TrendDirectionIndicatorGravity == 0 ? GravityFlags.Right : GravityFlags.Left) | GravityFlags.Top;

            // The base constructor stores the initial hasPrice without calling OnHasPriceChanged,
            // so the initial visibility is applied here.
            UpdateSpotPriceTextViewVisibility();
        }

        /// <summary>
        /// When false, the button is always styled as enabled, whatever its Enabled state.
        /// </summary>
        protected virtual bool SupportDisabledState => true;

        protected override void OnEnabledChanged()
        {
            InternalButton.Enabled = Enabled;
            UpdateInternalButton();
        }

        protected override void OnTrendDirectionChanged(TrendDirection value)
        {
            UpdateInternalButton();

            TrendDirectionTextView.Text = TrendDirectionToSymbolConverter.Instance.Convert(TrendDirection);
        }

        protected virtual void UpdateInternalButton()
        {
            // The inner button's own background is cleared so that only ColoredFrame's border and
            // the text colors carry the trend styling.
            InternalButton.SetBackgroundResource(Android.Resource.Color.Transparent);

            // Example: SupportDisabledState true and Enabled false gives disabled colors, while
            // SupportDisabledState false gives enabled colors.
            var isItemEnabled = !SupportDisabledState || Enabled;
            var textColorResource = TrendDirectionToThemeConverter.Convert(TrendDirection, isItemEnabled);
            SetTextViewsTheme(textColorResource);

            var colorResource = TrendDirectionToBorderDrawableConverter.Convert(TrendDirection, isItemEnabled);
            ColoredFrame.SetBackgroundResource(colorResource);
        }

        protected void SetTextViewsTheme(int resId)
        {
            // All three text views share one appearance, so they always change color together.
            TrendDirectionTextView.SetTextAppearanceCompat(Context, resId);
            CurrentSpotPriceTextView.SetTextAppearanceCompat(Context, resId);
            TradeSideTextView.SetTextAppearanceCompat(Context, resId);
        }

        protected override void OnHasPriceChanged()
        {
            UpdateSpotPriceTextViewVisibility();
        }

        private void UpdateSpotPriceTextViewVisibility()
        {
            CurrentSpotPriceTextView.Visibility = HasPrice ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override void OnQuoteChanged()
        {
            // Spannable buffer type keeps the converter's formatted spans.
            CurrentSpotPriceTextView.SetText(
                QuoteToFormattedStringConverter.Instance.Convert(Quote),
                TextView.BufferType.Spannable);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Styling is refreshed on attach, then the click handler is added;
            // OnDetachedFromWindow removes the handler so reattaching does not add a second one.
            UpdateInternalButton();
            InternalButton.Click += OnClick;
        }

        protected virtual void OnClick(object sender, System.EventArgs e)
        {
            // Re-raises the inner button's click on this control, so its click listeners fire.
            PerformClick();
        }

        protected override void OnDetachedFromWindow()
        {
            InternalButton.Click -= OnClick;
            base.OnDetachedFromWindow();
        }

        protected override void OnTradeSideChanged()
        {
            TradeSideTextView.Text = Mobile.ViewModels.Localization.TradeSideLocalizationService.ToLocalizedString(TradeSide);
        }

        protected Button InternalButton => FindViewById<Button>(Resource.Id.Button);

        protected TextView CurrentSpotPriceTextView => FindViewById<TextView>(Resource.Id.CurrentSpotPriceTextView);

        protected TextView TrendDirectionTextView => FindViewById<TextView>(Resource.Id.TrendDirectionTextView);

        protected TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.TradeSideTextView);

        protected View ColoredFrame => FindViewById(Resource.Id.ColoredFrame);
    }
}

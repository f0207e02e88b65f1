/*
 * Draws a quick-trade button whose background is a stepped shape filled with a color picked from
 * the trend direction, the market-sentiment flag and the enabled state. TradeButtonBase holds the
 * state and calls the On...Changed hooks. Each hook pushes the new value into the inflated child
 * views and, where it matters, swaps the background. The four background drawables need the inner
 * button's measured size, so they are built on its first layout change. Buy buttons are mirrored
 * and lay out their label and trend image on the opposite side from sell buttons, and
 * right-to-left locales swap the image bias.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Graphics.Drawables;
    using global::Android.Graphics.Drawables.Shapes;
    using global::Android.OS;
    using global::Android.Runtime;
    using global::Android.Util;
    using global::Android.Views;
    using global::Android.Widget;
    using AndroidX.ConstraintLayout.Widget;
    using AndroidX.Core.Content;
    using Common.Domain.Symbols.Quotes;
    using Common.Domain.Symbols.Trend;
    using Common.Domain.Traders;
    using Core.Framework.Extension.Exceptions;
    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.Infrastructure.Services.SharedPreferences;
    using System;
    using Common.Domain.Application;

    /// <summary>
    /// Also exposes the inner button's touch events through ICustomTouchEvent. Subclasses supply
    /// only StaticColor, the fill used while market sentiments are shown.
    /// </summary>
    public abstract class QuickTradeButton : TradeButtonBase, ICustomTouchEvent 
    {
        private const int LayoutResource = Resource.Layout.QuickTradeButton;
        /// <summary>
        /// Alpha runs from 0 to 255, so the disabled background is drawn at about half opacity and
        /// the enabled ones fully opaque.
        /// </summary>
        private const int DisabledShapeDrawableAlpha = 128;
        private const int EnabledShapeDrawableAlpha = 255;
        /// <summary>
        /// Horizontal bias values for the trend image inside its constraints: 0.23 leans it toward
        /// the left edge and 0.77 toward the right.
        /// </summary>
        private const float ImageLeftBias = 0.23f;
        private const float ImageRightBias = 0.77f;

        private LayerDrawable _backgroundDisabled;
        /// <summary>
        /// Set once InitializeBackground has built the drawables, so later layout changes do not
        /// rebuild them.
        /// </summary>
        private bool _backgroundInitialized;
        private LayerDrawable _backgroundStatic;
        private LayerDrawable _backgroundTrendDown;
        private LayerDrawable _backgroundTrendUp;
        /// <summary>
        /// Null until first read, then caches the layout direction for the life of this instance.
        /// </summary>
        private bool? _isRightToLeftLanguage;
        /// <summary>
        /// One path shared by all four background drawables; it is built at the button's first
        /// measured size.
        /// </summary>
        private Path _path;
        private bool _showMarketSentiments;

        protected QuickTradeButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Inflating with attachToRoot true makes the layout's views children of this frame,
            // which the FindViewById-based properties at the end of the class rely on.
            LayoutInflater.From(context).NotNull().Inflate(LayoutResource, this, true);

            // The backgrounds depend on the inner button's width and height, which are only known
            // once layout has run.
            TradeButton.LayoutChange += TradeButtonOnLayoutChange;
        }

        public bool ShowMarketSentiments
        {
            get => _showMarketSentiments;
            set
            {
                // Equal values return early, so the background is not reassigned needlessly.
                if (_showMarketSentiments == value)
                    return;

                _showMarketSentiments = value;
                UpdateBackground();
            }
        }

        private bool IsRightToLeftLanguage => _isRightToLeftLanguage ??= RootResolver.Instance.Resolve<IDroidCachedCultureUIThreadService>()
            .IsRightToLeftLayout;

        /// <summary>
        /// Subscriptions go straight to the inner button's Touch event, so handlers see its raw
        /// touch events rather than events on this frame.
        /// </summary>
        public event EventHandler<View.TouchEventArgs> CustomTouch
        {
            add => TradeButton.Touch += value;
            remove => TradeButton.Touch -= value;
        }

        /// <summary>
        /// A color resource id that is later resolved with ContextCompat.GetColor.
        /// </summary>
        protected abstract int StaticColor { get; }

        private void AdjustControlsPosition()
        {
            var isBuyButton = TradeSide == TradeSide.Buy;

            AdjustTradeSideConstraintLayoutParameters(isBuyButton);
            AdjustTrendDirectionImageConstraintLayoutParameters(isBuyButton);

            PriceTextView.Gravity = isBuyButton ? GravityFlags.Left : GravityFlags.Right;
        }

        private void AdjustTrendDirectionImageConstraintLayoutParameters(bool isBuyButton)
        {
            var constraintLayoutParameters = (TrendDirectionImageView.LayoutParameters as ConstraintLayout.LayoutParams).NotNull();
            // Left-to-right: Buy puts the image at 0.77 and Sell at 0.23. Right-to-left swaps
            // them, so Buy gets 0.23.
            constraintLayoutParameters.HorizontalBias =
                IsRightToLeftLanguage ?
                    (isBuyButton ? ImageLeftBias : ImageRightBias) :
                    (isBuyButton ? ImageRightBias : ImageLeftBias);

            TradeSideTextView.RequestLayout();
        }

        private void AdjustTradeSideConstraintLayoutParameters(bool isBuyButton)
        {
            var constraintLayoutParameters = TradeSideTextView.LayoutParameters as ConstraintLayout.LayoutParams;

            if (isBuyButton)
            {
                // Buy anchors the label's left edge to the image's right side and clears its
                // right-to-right constraint, since 0 is ConstraintLayout's parent id. Sell does
                // the mirror image.
                constraintLayoutParameters.NotNull().LeftToRight = Resource.Id.TradeDirectionImage;
                constraintLayoutParameters.RightToRight = 0;
            }
            else
            {
                constraintLayoutParameters.NotNull().RightToLeft = Resource.Id.TradeDirectionImage;
                constraintLayoutParameters.LeftToLeft = 0;
            }

            TradeSideTextView.RequestLayout();
        }

        private void TradeButtonOnLayoutChange(object sender, LayoutChangeEventArgs layoutChangeEventArgs)
        {
            // Only the first layout change builds the backgrounds; later size changes keep the
            // first path.
            if (_backgroundInitialized)
                return;

            InitializeBackground();

            UpdateBackground();
        }

        private void InitializeBackground()
        {
            // Negative ScaleX mirrors the inner button horizontally, so the same path yields a
            // stepped shape facing the other way on Buy buttons.
            if (TradeSide == TradeSide.Buy)
                TradeButton.ScaleX = -1;

            InitializePath();

            // The path must exist before the drawables are created, because each one wraps it in a
            // PathShape.
            _backgroundTrendUp = CreateBackgroundDrawable(ColorResourceIds.MiriNexGreen, EnabledShapeDrawableAlpha);
            _backgroundTrendDown = CreateBackgroundDrawable(ColorResourceIds.MiriNexRed, EnabledShapeDrawableAlpha);
            _backgroundDisabled = CreateBackgroundDrawable(ColorResourceIds.MiriNexDarkCharcoal, DisabledShapeDrawableAlpha);

            _backgroundStatic = CreateBackgroundDrawable(StaticColor, EnabledShapeDrawableAlpha);

            _backgroundInitialized = true;
        }

        private void UpdateBackground()
        {
            // Until the first layout change has built the drawables, these fields are null and the
            // background is set to null.
            TradeButton.Background = Enabled ?
                GetButtonPositiveOrNegativeColor() :
                _backgroundDisabled;
        }

        private LayerDrawable GetButtonPositiveOrNegativeColor()
        {
            // The sentiment flag takes priority over trend direction.
            if (ShowMarketSentiments)
                return _backgroundStatic;

            // Unknown and Up both map to the trend-up background, and only Down uses the
            // trend-down one.
            return TrendDirection != TrendDirection.Down ?
                _backgroundTrendUp :
                _backgroundTrendDown;
        }

        private LayerDrawable CreateBackgroundDrawable(int paintColorResourceId, int alpha)
        {
            var shapeDrawable = CreateBackgroundShapeDrawable(paintColorResourceId, alpha);

            var layerDrawable = CreateLayerDrawable(shapeDrawable);

            return layerDrawable;
        }

        private ShapeDrawable CreateBackgroundShapeDrawable(int paintColorResourceId, int alpha)
        {
            var tradeButtonWidth = TradeButton.Width;
            var tradeButtonHeight = TradeButton.Height;
            var cornerPathEffectRadius = Resources.GetDimension(Resource.Dimension.QuickTradeButtonCornerRadius);
            // The PathShape's standard size equals the button size, so path coordinates map one to
            // one onto the drawable's bounds.
            var shapeDrawable = new ShapeDrawable(new PathShape(_path, tradeButtonWidth, tradeButtonHeight));
            shapeDrawable.Alpha = alpha;
            // CornerPathEffect rounds every corner of the stepped path by the dimension-resource
            // radius.
            shapeDrawable.Paint.SetPathEffect(new CornerPathEffect(cornerPathEffectRadius));
            var color = ContextCompat.GetColor(Application.Context, paintColorResourceId);
            shapeDrawable.Paint.Color = new Color(color);
            shapeDrawable.Paint.SetStyle(Paint.Style.Fill);

            return shapeDrawable;
        }

        private static LayerDrawable CreateLayerDrawable(ShapeDrawable shapeDrawable)
        {
            LayerDrawable layerDrawable;

            // On API 19 and later the shape is placed inside a layered gradient resource; older
            // versions get a plain single-layer LayerDrawable.
            if ((int)Build.VERSION.SdkInt >= 19)
            {
                // Mutate gives this drawable its own state, so replacing its layer does not change
                // other drawables loaded from the same resource.
                layerDrawable = (LayerDrawable)((InsetDrawable)ContextCompat.GetDrawable(Application.Context, Resource.Drawable.GradientTradeButtonBackground)!
                    .Mutate()).Drawable;

                // Replaces the layer tagged ButtonBackgroundLayer with the colored shape and
                // leaves the resource's other layers in place.
                layerDrawable.NotNull().SetDrawableByLayerId(Resource.Id.ButtonBackgroundLayer, shapeDrawable);
            }
            else
            {
                layerDrawable = new LayerDrawable(new Drawable[] {shapeDrawable});
            }

            return layerDrawable;
        }

        private void InitializePath()
        {
            var tradeButtonWidth = TradeButton.Width;
            var tradeButtonHeight = TradeButton.Height;

            // For a 200 by 80 button the points are (0,0), (100,0), (100,40), (200,40), (200,80)
            // and (0,80). The left half is full height and the right half covers only the lower
            // half. Halving uses integer division, so odd sizes round down.
            _path = new Path();
            _path.MoveTo(0, 0);
            var halfOfWidth = tradeButtonWidth / 2;
            var halfOfHeight = tradeButtonHeight / 2;
            _path.LineTo(halfOfWidth, 0);
            _path.LineTo(halfOfWidth, halfOfHeight);
            _path.LineTo(tradeButtonWidth, halfOfHeight);
            _path.LineTo(tradeButtonWidth, tradeButtonHeight);
            _path.LineTo(0, tradeButtonHeight);
            _path.Close();
        }

        protected override void OnEnabledChanged()
        {
            base.OnEnabledChanged();

            // The chained assignment copies this control's Enabled value to the inner button and
            // to all three child views.
            TradeButton.Enabled = TradeSideTextView.Enabled = TrendDirectionImageView.Enabled = PriceTextView.Enabled = Enabled;

            UpdateBackground();
        }

        protected override void OnTrendDirectionChanged(TrendDirection value)
        {
            base.OnTrendDirectionChanged(value);
            UpdateBackground();

            UpdateTrendDirectionImageView();
        }

        private void UpdateTrendDirectionImageView()
        {
            // Unknown hides the image. Otherwise Up shows the up drawable and Down the down
            // drawable.
            TrendDirectionImageView.Visibility = 
                TrendDirection == TrendDirection.Unknown ? 
                    ViewStates.Gone : 
                    ViewStates.Visible;

            TrendDirectionImageView.SetImageResource(TrendDirection == TrendDirection.Up ? 
                Resource.Drawable.mirinex_trader_chart_figures_price_up: 
                Resource.Drawable.mirinex_trader_chart_figures_price_down);
        }

        protected override void OnHasPriceChanged()
        {
            base.OnHasPriceChanged();
            // Gone rather than Invisible, so a hidden price takes no space in the layout.
            PriceTextView.Visibility = HasPrice ? ViewStates.Visible : ViewStates.Gone;
        }

        protected override void OnQuoteChanged()
        {
            base.OnQuoteChanged();
            PriceTextView.TextFormatted = QuickTradeModeQuoteToFormattedStringConverter.Instance.Convert(Quote);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Each attach subscribes and each detach unsubscribes, so reattaching does not add a
            // second handler. The click is re-raised on this control through PerformClick.
            TradeButton.Click += OnTradeButtonClick;
        }

        private void OnTradeButtonClick(object sender, EventArgs eventArgs)
        {
            PerformClick();
        }

        protected override void OnTradeSideChanged()
        {
            base.OnTradeSideChanged();

            AdjustControlsPosition();

            UpdateTradeSideText();
        }

        public void UpdateTradeSideText()
        {
            // Both labels are padded to the same width, so Buy and Sell titles render at matching
            // sizes.
            var originalText = TradeSide == TradeSide.Buy ?
                    Mobile.LocalizedStrings.MobileStrings.Buy :
                    Mobile.LocalizedStrings.MobileStrings.Sell;

            TradeSideTextView.Text = MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(originalText);
        }

        private static string MakeTextLengthEqualToMaximumTitleTextLengthForTitlesScaleSync(string titleText)
        {
            // If the longer title has 7 characters and this one has 4, three are missing. The odd
            // count drops to 2, and the loop adds one figure space after the text and one before
            // it. The longest title gets no padding.
            var missingCharacters = Math.Max(Mobile.LocalizedStrings.MobileStrings.Buy.Length, Mobile.LocalizedStrings.MobileStrings.Sell.Length) - titleText.Length;
            if (missingCharacters % 2 != 0)
                missingCharacters -= 1;

            for (var index = 0; index < missingCharacters; index++)
                if (index % 2 == 0)
                    titleText += "\u2007"; // figure space
                else
                    titleText = "\u2007" + titleText; // figure space

            return titleText;
        }

        protected override void OnDetachedFromWindow()
        {
            TradeButton.Click -= OnTradeButtonClick;
            // Disposes the shared path; the drawables built from it stay assigned.
            _path?.Dispose();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view.
        /// </summary>
        private Button TradeButton => FindViewById<Button>(Resource.Id.TradeButton);

        private ImageView TrendDirectionImageView => FindViewById<ImageView>(Resource.Id.TradeDirectionImage);

        private TextView TradeSideTextView => FindViewById<TextView>(Resource.Id.TradeDirectionText);

        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.Price);
    }
}

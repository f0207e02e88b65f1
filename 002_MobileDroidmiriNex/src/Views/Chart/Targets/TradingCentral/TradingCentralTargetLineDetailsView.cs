/*
 * Label drawn beside a target line as a filled box showing a fixed TARGET caption, a separator and
 * the pips text, coloured by level type and kept at the pixel row of the level's price. Its
 * vertical position is recomputed when the price changes and when the chart panel reports a new
 * price transformation; it registers as a listener on the current panel context to receive those
 * reports. A tap inside the drawn box runs SelectCommand when it can execute.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Levels;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral
{
    [Register("ctrader.TradingCentralTargetLineDetailsView")]
    public class TradingCentralTargetLineDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
    {
        /// <summary>
        /// Both texts are created once and reused in CreateDrawableItems, so setting Pips changes
        /// the drawn item in place.
        /// </summary>
        private readonly DrawableText _drawablePips;
        private readonly DrawableText _drawableTargetText;

        private IPanelContext _panelContext;
        private TradingCentralLevelType _tradingCentralLevelType;

        public TradingCentralTargetLineDetailsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            _drawableTargetText = DrawableTextFactory.Create(Resource.Color.text_white, TextBoundsCache);
            _drawableTargetText.Text = "Target".ToUpper();

            _drawablePips = DrawableTextFactory.Create(Resource.Color.text_white, TextBoundsCache);
        }

        public IMobileCommand SelectCommand { get; [UsedImplicitly] set; }

        /// <summary>
        /// MvvmCross sets this to null when bindings are cleared, which runs the setter and
        /// unregisters the listener from the old panel.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            [UsedImplicitly]
            set
            {
                // Detaching from the previous panel first stops its transformation events from
                // moving this view. A null old or new value is skipped.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }

        public TradingCentralLevelType TradingCentralLevelType
        {
            get => _tradingCentralLevelType;
            [UsedImplicitly]
            set
            {
                _tradingCentralLevelType = value;
                Invalidate();
            }
        }

        public string Pips
        {
            get => _drawablePips.Text;
            set
            {
                _drawablePips.Text = value;
                Invalidate();
            }
        }

        public void OnYTransformationChanged()
        {
            UpdateY();
        }

        protected override IDrawableItem[] CreateDrawableItems(Resources resources)
        {
            return new[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _drawableTargetText.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources),
                DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
                MarginFactory.CreateSmall().ApplyResources(resources),
                _drawablePips.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources)
            };
        }

        protected override Paint GetFillPaint()
        {
            // The fill colour follows the level type, and the paint comes from a shared cache
            // rather than being allocated for each draw.
            Android.Graphics.Color color = TradingCentralLevelType.ToColor();
            return PaintCache.Instance.GetImmutableFillPaint(color);
        }

        /// <summary>
        /// Returning null means no outline: RectangleDrawer skips the stroke and uses zero stroke
        /// width when it is given a null paint.
        /// </summary>
        protected override Paint GetRectangleStrokePaint()
        {
            return null;
        }

        protected override void OnPriceChanged()
        {
            UpdateY();
        }

        private void UpdateY()
        {
            SetPositionY(GetPriceInPixel());
        }

        private float GetPriceInPixel()
        {
            // -1 is the fallback pixel when there is no panel context or its YTransformation is
            // not set.
            float positionY = -1f;
            if (PanelContext?.YTransformation is IYTransformation yTransformation)
            {
                positionY = (float)yTransformation.GetPixelByPrice(Price);
            }

            return positionY;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e == null)
            {
                return base.OnTouchEvent(e);
            }

            float xPixel = e.GetX();
            float yPixel = e.GetY();

            // The tap is tested against the box bounds from the last draw. The event still goes to
            // the base handler whether or not the command ran.
            if (RectangleDrawResult.Bounds.Contains(xPixel, yPixel))
            {
                var selectCommand = SelectCommand;
                if (selectCommand != null && selectCommand.CanExecute())
                {
                    selectCommand.Execute();
                }
            }

            return base.OnTouchEvent(e);
        }
    }
}

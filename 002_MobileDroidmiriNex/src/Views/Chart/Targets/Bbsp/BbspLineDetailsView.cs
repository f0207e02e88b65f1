/*
 * Draws the label for one BBSP level on the chart: a filled rectangle colored by level type,
 * holding a title and, for Sell levels only, a separator and pips text. Its properties are fed by
 * bindings. A new level type rebuilds the drawable items, text changes only repaint, and the panel
 * context supplies the price-to-pixel transformation. The vertical position is recomputed when
 * OnPriceChanged runs, or when the panel context reports a Y transformation change to this view as
 * a registered listener. A touch inside the drawn rectangle runs the tap command if it can
 * execute.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Bbsp.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp
{
    [Register("ctrader.BbspLineDetailsView")]
    public class BbspLineDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
    {
        /// <summary>
        /// These two text items are created once and reused in every rebuilt item array, so Title
        /// and Pips survive level type changes.
        /// </summary>
        private readonly DrawableText _pipsText;
        private readonly DrawableText _titleText;
        private BbspLevelType _levelType;
        /// <summary>
        /// Holds the panel context this view is registered with as a price transformation listener;
        /// it must stay in step with that registration.
        /// </summary>
        private IPanelContext _panelContext;
        private IMobileCommand _tapCommand;

        public BbspLineDetailsView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
            // Both texts are white on the colored fill and share the base class text bounds cache.
            _pipsText = DrawableTextFactory.Create(Resource.Color.text_white, TextBoundsCache);
            _titleText = DrawableTextFactory.Create(Resource.Color.text_white, TextBoundsCache);
        }

        public IMobileCommand TapCommand
        {
            get => _tapCommand;
            [UsedImplicitly]
            set => _tapCommand = value;
        }

        /// <summary>
        /// MvvmCross sets this to null after binding ends, which runs the setter and removes the
        /// listener.
        /// </summary>
        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            [UsedImplicitly]
            set
            {
                // The listener is taken off the old context before the field is replaced, so a
                // context swap never leaves this view registered twice or on a stale context.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                Invalidate();
            }
        }

        public BbspLevelType LevelType
        {
            get => _levelType;
            [UsedImplicitly]
            set
            {
                _levelType = value;

                // The item layout depends on the level type (Sell adds pips), so the array must be
                // rebuilt, not just repainted.
                RecreateDrawableItems();
                Invalidate();
            }
        }

        public string Title
        {
            get => _titleText.Text;
            set
            {
                _titleText.Text = value;
                Invalidate();
            }
        }

        public string Pips
        {
            get => _pipsText.Text;
            set
            {
                _pipsText.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Called through IPriceTransformationChangedListener when the panel's Y transformation
        /// changes, for example on a vertical scroll or zoom.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdateY();
        }

        private void RecreateDrawableItems()
        {
            DrawableItems = CreateDrawableItems(Resources);
        }

        protected override IDrawableItem[] CreateDrawableItems(Android.Content.Res.Resources resources)
        {
            // Resources can be null before the view is fully attached; an empty array then means
            // nothing is drawn.
            if (resources == null)
            {
                return Array.Empty<IDrawableItem>();
            }

            if (LevelType == BbspLevelType.Sell)
            {
                return CreateDrawableItemsWithPips(resources);
            }

            return CreateDrawableItemsWithoutPips(resources);
        }

        /// <summary>
        /// Order is left to right: margin, title, margin, separator, small margin, pips, margin.
        /// </summary>
        private IDrawableItem[] CreateDrawableItemsWithPips(Android.Content.Res.Resources resources)
        {
            return new IDrawableItem[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _titleText.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources),
                DrawableSeparatorFactory.CreateForEntryPrice().ApplyResources(resources),
                MarginFactory.CreateSmall().ApplyResources(resources),
                _pipsText.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources)
            };
        }

        private IDrawableItem[] CreateDrawableItemsWithoutPips(Android.Content.Res.Resources resources)
        {
            return new IDrawableItem[]
            {
                MarginFactory.CreateStandard().ApplyResources(resources),
                _titleText.ApplyResources(resources),
                MarginFactory.CreateStandard().ApplyResources(resources)
            };
        }

        /// <summary>
        /// Fill color follows LevelType; an unmapped type throws from ToColor while painting.
        /// </summary>
        protected override Paint GetFillPaint()
        {
            var color = BbspLevelTypeExtensions.ToColor(LevelType);
            return PaintCache.Instance.GetImmutableFillPaint(color);
        }

        /// <summary>
        /// A null stroke paint means the rectangle is drawn with no outline.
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
            // -1 is returned when there is no panel context or Y transformation, so the label is
            // placed at -1 until a context arrives.
            float result = -1;

            var yTransformation = PanelContext?.YTransformation;
            if (yTransformation == null)
            {
                return result;
            }

            result = (float) yTransformation.GetPixelByPrice(Price);
            return result;
        }

        /// <summary>
        /// A null event is passed straight to the base handler.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e == null)
            {
                return base.OnTouchEvent(e);
            }

            var x = e.GetX();
            var y = e.GetY();

            // Hit testing uses the bounds of the last drawn rectangle, so touches before the first
            // draw hit whatever those bounds hold.
            if (RectangleDrawResult.Bounds.Contains(x, y))
            {
                var tapCommand = TapCommand;
                if (tapCommand != null && tapCommand.CanExecute())
                {
                    tapCommand.Execute();
                }
            }

            // The base handler always runs, whether or not the command executed, and its result is
            // what gets returned.
            return base.OnTouchEvent(e);
        }
    }
}

/*
 * Draws the label box for a price alert on a chart as a row of drawable items (margins, alarm
 * icon, text, and a grip when expanded) and moves it up or down to the pixel row of its price.
 * Each public setter ignores an unchanged value, stores the new one, then rebuilds either the item
 * row or the two texts and invalidates. The panel context supplies the price-to-pixel
 * transformation and the price precision. The view listens to that context's transformation event
 * to reposition itself, and raises BoundsChanged after every draw so a parent can track where the
 * box ended up.
 */
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Canvas;
using MvvmCross.Binding.Attributes;
using Color = Android.Graphics.Color;
using PclColor = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.PriceAlerts
{
	public class PriceAlertDetailsView : TradeInformationViewBase, IPriceTransformationChangedListener
	{
		private readonly DrawableBitmap _drawableAlarm;
		private readonly DrawableBitmap _drawableGrip;
		private readonly DrawableText _longAlertText;
		private readonly DrawableText _shortAlertText;

		private double _alertPrice;
		private ConditionType _conditionType;
		private bool _isExpanded;
		private IPanelContext _panelContext;
		private QuoteType _quoteType;

		public PriceAlertDetailsView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			// Two separate text items share one style resource, so the compact and expanded rows
			// can hold different strings at the same time.
			_shortAlertText = DrawableTextFactory.Create(2131034163, TextBoundsCache);
			_longAlertText = DrawableTextFactory.Create(2131034163, TextBoundsCache);
			_drawableGrip = new DrawableBitmap();
			_drawableGrip.SetBitmap(BitmapCache.GetByVectorResourceId(Context, 2131166046));
			// The grip bitmap is drawn with a fixed, shared paint that tints it white.
			_drawableGrip.Paint = CreateGripPaint();
			_drawableAlarm = new DrawableBitmap();
			_drawableAlarm.SetBitmap(BitmapCache.GetByVectorResourceId(Context, 2131165937));
		}

		/// <summary>
		/// Toggling expansion swaps the whole item array, not just the text, because the expanded
		/// row has the grip and a different trailing margin.
		/// </summary>
		public bool IsExpanded
		{
			set
			{
				if (_isExpanded == value)
				{
					return;
				}

				_isExpanded = value;
				RecreateDrawableItems();
				Invalidate();
			}
		}

		/// <summary>
		/// Used only inside the long text; vertical placement comes from the base Price, which is
		/// set separately.
		/// </summary>
		public double AlertPrice
		{
			set
			{
				if (_alertPrice == value)
				{
					return;
				}

				_alertPrice = value;
				SetPriceAlertTexts();
				Invalidate();
			}
		}

		public QuoteType QuoteType
		{
			set
			{
				if (_quoteType == value)
				{
					return;
				}

				_quoteType = value;
				SetPriceAlertTexts();
				Invalidate();
			}
		}

		public ConditionType ConditionType
		{
			set
			{
				if (_conditionType == value)
				{
					return;
				}

				_conditionType = value;
				SetPriceAlertTexts();
				Invalidate();
			}
		}

		/// <summary>
		/// Combines the full view width with the left, top and height of the drawn rectangle, so
		/// the reported box spans the view horizontally.
		/// </summary>
		public Mobile.ViewModels.Chart.Geometry.Bounds Bounds => Mobile.ViewModels.Chart.Geometry.Bounds.CreateByCoordinateAndSize(RectangleDrawResult.Bounds.Left, RectangleDrawResult.Bounds.Top, Width, RectangleDrawResult.Bounds.Height);

		/// <summary>
		/// The listener is removed from the old context before it is added to the new one, so only
		/// one context moves this view. A null context leaves the view at Y = -1 and the price part
		/// of the long text empty.
		/// </summary>
		[MvxSetToNullAfterBinding]
		public IPanelContext PanelContext
		{
			set
			{
				_panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
				_panelContext = value;
				_panelContext?.PriceTransformationChangedEvent.AddListener(this);
				UpdatePriceInPixel();
				SetPriceAlertTexts();
				Invalidate();
			}
		}

		/// <summary>
		/// Called through the context's PriceTransformationChangedEvent when the price scale
		/// changes, so the box stays on its price.
		/// </summary>
		public void OnYTransformationChanged()
		{
			UpdatePriceInPixel();
		}

		private static Paint CreateGripPaint()
		{
			// The SrcIn filter keeps the grip bitmap's shape (its alpha) but replaces its colours
			// with white.
			var paintKey = new PaintKey(_blackColor, 0f, FillType.SolidForeground, true, 0f, default(LineType), null, false, new ColorFilterSettings(Color.White.ToPclColor(), PorterDuffMode.SrcIn));
			return PaintCache.Instance.GetImmutablePaint(paintKey);
		}

		public event System.Action BoundsChanged;

		/// <summary>
		/// A change of the base Price moves the box to the new pixel row.
		/// </summary>
		protected override void OnPriceChanged()
		{
			base.OnPriceChanged();
			UpdatePriceInPixel();
		}

		private void RecreateDrawableItems()
		{
			DrawableItems = CreateDrawableItems(Resources);
		}

		protected override IDrawableItem[] CreateDrawableItems(Resources resources)
		{
			// Without resources nothing can be sized, so the row is left empty.
			if (resources == null)
			{
				return Enumerable.Empty<IDrawableItem>().ToArray();
			}

			return _isExpanded
				? CreateItemsForExpandedMode(resources)
				: CreateItemsForCompactMode(resources);
		}

		/// <summary>
		/// Compact row: margin, alarm icon, small gap, quote name only, margin.
		/// </summary>
		private IDrawableItem[] CreateItemsForCompactMode(Resources resources)
		{
			return new IDrawableItem[]
			{
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableAlarm.ApplyResources(resources),
				MarginFactory.CreateSmall().ApplyResources(resources),
				_shortAlertText.ApplyResources(resources),
				MarginFactory.CreateStandard().ApplyResources(resources)
			};
		}

		/// <summary>
		/// Expanded row: adds the grip in front, shows the long text, and ends with a big margin.
		/// </summary>
		private IDrawableItem[] CreateItemsForExpandedMode(Resources resources)
		{
			return new IDrawableItem[]
			{
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableGrip.ApplyResources(resources),
				MarginFactory.CreateStandard().ApplyResources(resources),
				_drawableAlarm.ApplyResources(resources),
				MarginFactory.CreateSmall().ApplyResources(resources),
				_longAlertText.ApplyResources(resources),
				MarginFactory.CreateBig().ApplyResources(resources)
			};
		}
		
		protected override Paint GetFillPaint()
		{
			return PaintCache.Instance.GetImmutableFillPaint(2131034131);
		}

		protected override Paint GetRectangleStrokePaint()
		{
			return null;
		}

		protected override void OnDraw(Canvas canvas)
		{
			base.OnDraw(canvas);
			// Raised after every draw, even if nothing moved, so listeners always see the bounds
			// as last drawn.
			BoundsChanged.Raise();
		}

		private void UpdatePriceInPixel()
		{
			var priceInPixel = GetPriceInPixel();
			SetPositionY(priceInPixel);
		}

		/// <summary>
		/// Returns -1 when there is no context or no Y transformation yet.
		/// </summary>
		private float GetPriceInPixel()
		{
			var yTransformation = _panelContext?.YTransformation;
			if (yTransformation == null)
			{
				return -1f;
			}

			return (float) yTransformation.GetPixelByPrice(Price);
		}

		private void SetPriceAlertTexts()
		{
			var quoteName = _quoteType == QuoteType.Ask ? MobileStrings.Ask : MobileStrings.Bid;
			_shortAlertText.Text = quoteName;
			// Example: Bid, precision 2 and an alert price of 101.5 give "Bid c 101.50", where c
			// is the condition's character. A null price string becomes empty inside the
			// interpolation.
			_longAlertText.Text = $"{quoteName} {_conditionType.ToChar()} {FormatPrice()}";
		}

		private string FormatPrice()
		{
			if (_panelContext == null)
			{
				return null;
			}

			// The precision builds a fixed-point format, e.g. 3 gives "f3", so 1.23456 becomes
			// "1.235" in the current culture.
			var priceFormat = "f" + _panelContext.ScalePrecisionValueSource.Value;
			return _alertPrice.ToString(priceFormat);
		}
		
		/// <summary>
		/// Base colour of the grip paint key; the colour filter replaces the visible colour with
		/// white.
		/// </summary>
		private static readonly PclColor _blackColor = PclColor.FromArgb(255, 0, 0, 0);
	}
}

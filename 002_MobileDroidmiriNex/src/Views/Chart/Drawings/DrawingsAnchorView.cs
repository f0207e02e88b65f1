/*
 * Draws the axis aura and the drawing crosshair for the chart panel's rendering models onto one
 * canvas. Colors come from the configuration for the current ChartTheme, reloaded whenever the
 * theme changes. Rendering models are set through SetRenderingModels, and nothing is drawn until
 * both they and the panel view model exist. Setting models does not repaint by itself, so callers
 * follow it with RequestRedraw.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.Repositories.Collections;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.DrawingCrosshair;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	[Register("mirinex.DrawingsAnchorView")]
	public sealed class DrawingsAnchorView : PanelSubView, IDrawingsView
	{
		/// <summary>
		/// Lives as long as the view and is handed to every per-frame AndroidPixelCanvas, so text
		/// measurements carry over between frames.
		/// </summary>
		private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
		private readonly IColorConfigurationProvider _colorConfigurationProvider;
		private readonly IAxisAuraRenderer _axisAuraRenderer;
		private IChartColorConfiguration _chartColorConfiguration;
		private Theme _chartTheme;
		private IRepositoryItems<IRenderingModel> _renderingModels;
		private readonly DrawingCrosshairRenderer _drawingCrosshairRenderer;

		public DrawingsAnchorView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			_colorConfigurationProvider = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IColorConfigurationProvider>();
			// _chartTheme still has its default value here, so colors match the default theme
			// until ChartTheme is assigned.
			_chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(_chartTheme);
			_drawingCrosshairRenderer = new DrawingCrosshairRenderer(DroidChartDimensions.Instance);
			_axisAuraRenderer = new AxisAuraRenderer(DroidChartDimensions.Instance);
		}

		public Theme ChartTheme
		{
			get => _chartTheme;
			// Reloads the color configuration before invalidating, so the next frame uses the new
			// theme's colors.
			set
			{
				_chartTheme = value;
				_chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(_chartTheme);
				Invalidate();
			}
		}

		/// <summary>
		/// Both base-class switches are fixed to true for this view.
		/// </summary>
		protected override bool DrawInFlingMode => true;

		protected override bool IsDrawAllowed => true;

		public void RequestRedraw()
		{
			Invalidate();
		}

		/// <summary>
		/// Stores the reference only and does not invalidate, so the change shows on the next
		/// redraw.
		/// </summary>
		public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
		{
			_renderingModels = renderingModels;
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			// Draws nothing until both the panel view model and the rendering models are
			// available.
			if (PanelViewModel == null || _renderingModels == null)
			{
				return;
			}

			var drawArgs = new DrawingsRendererArgs(PanelViewModel.PanelContext, _chartColorConfiguration,
													new AndroidPixelCanvas(canvas, _maxTextBoundsCache), canvas);

			// Both renderers draw onto the same canvas, so the crosshair is painted over the aura.
			// The args are passed by ref, so the second renderer sees anything the first one
			// changed.
			_axisAuraRenderer.Render(_renderingModels, ref drawArgs);
			_drawingCrosshairRenderer.Render(_renderingModels, ref drawArgs);
		}
	}
}

/*
 * Draws the chart's user drawings for one panel by handing the current rendering models, the panel
 * context and theme colors to a resolved IDrawingRenderer. A fresh pixel-canvas wrapper is built
 * each frame around a long-lived text-bounds cache. Drawing is skipped until both a panel view
 * model and rendering models exist. Changing ChartTheme reloads colors and repaints, but
 * SetRenderingModels only stores the models.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Common.Domain.Repositories.Collections;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CanvasImplementation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Views.Canvas;
using Mobile.Views.Drawings;
using Mobile.Views.Drawings.DrawingCrosshair;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings
{
	[Register("mirinex.DrawingsView")]
	public sealed class DrawingsView : PanelSubView, IDrawingsView
	{
		/// <summary>
		/// Kept for the life of the view and shared with every per-frame AndroidPixelCanvas, so
		/// measured text bounds are reused.
		/// </summary>
		private readonly Dictionary<StringPaintKeyKey, Rect> _maxTextBoundsCache = new Dictionary<StringPaintKeyKey, Rect>();
		private readonly IColorConfigurationProvider _colorConfigurationProvider;
		private readonly IDrawingRenderer _drawingRenderer;
		private IChartColorConfiguration _chartColorConfiguration;
		private Theme _chartTheme;
		/// <summary>
		/// Held as a plain sequence; the renderer only needs to enumerate it.
		/// </summary>
		private IEnumerable<IRenderingModel> _renderingModels;

		public DrawingsView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			_colorConfigurationProvider = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IColorConfigurationProvider>();
			// ChartTheme is still unset here, so this loads the configuration for the default
			// Theme value.
			_chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
			_drawingRenderer = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IDrawingRenderer>();
		}

		public Theme ChartTheme
		{
			get { return _chartTheme; }
			// Marked for JetBrains code analysis as used implicitly rather than through direct
			// calls.
			[UsedImplicitly]
			set
			{
				_chartTheme = value;
				// The color configuration must be refreshed before the redraw request, or the next
				// frame would keep the old theme's colors.
				_chartColorConfiguration = _colorConfigurationProvider.GetConfiguration(ChartTheme);
				RequestRedraw();
			}
		}

		protected override bool DrawInFlingMode => true;

		protected override bool IsDrawAllowed => true;

		/// <summary>
		/// No invalidate here; call RequestRedraw to show new models.
		/// </summary>
		public void SetRenderingModels(IRepositoryItems<IRenderingModel> renderingModels)
		{
			_renderingModels = renderingModels;
		}

		public void RequestRedraw()
		{
			Invalidate();
		}

		protected override void DrawOnCanvas(Canvas canvas)
		{
			// Returns early until both the panel view model and the rendering models are present.
			if (PanelViewModel == null || _renderingModels == null)
			{
				return;
			}

			var drawingRendererArgs = new DrawingsRendererArgs(PanelViewModel.PanelContext, _chartColorConfiguration,
															   new AndroidPixelCanvas(canvas, _maxTextBoundsCache), canvas);

			// The renderer draws all models in one call, using the same panel context and colors.
			_drawingRenderer.Render(_renderingModels, ref drawingRendererArgs);
		}
	}
}

/*
 * Copies a view's width and height into a size provider, at construction and on every SizeChanged
 * event, then raises the provider's size-changed event. A NaN width or height is logged as an
 * error and not passed on. Dispose removes the SizeChanged handler.
 */
using System;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Panels;
using JetBrains.Annotations;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using LoggerFactory=Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory;

namespace Mobile.Droid.miriNex.Views.Chart;

public class SizeController : IDisposable
{
	private static readonly ILogger _logger = LoggerFactory.GetClassLogger();

	private readonly SizeProvider _sizeProvider;
	private readonly IViewWithSize _view;

	public SizeController([NotNull] IViewWithSize view,
	                      [NotNull] ISizeProvider sizeProvider)
	{
		_view = view;
		_view.SizeChanged += OnSizeChanged;

		// The cast requires the concrete SizeProvider; any other ISizeProvider implementation
		// throws InvalidCastException here.
		_sizeProvider = (SizeProvider)sizeProvider;

		// An initial push gives the provider a size before the view first reports a change.
		OnSizeChanged();
	}

	private void OnSizeChanged()
	{
		var width = _view.Width;
		var height = _view.Height;

		if (double.IsNaN(width) || double.IsNaN(height))
		{
			_logger.Error("_view width or height is NaN");
			return;
		}

		_sizeProvider.SetWidthAndHeight(width, height);
		_sizeProvider.RaiseSizeChanged();
	}

	public void Dispose()
	{
		_view.SizeChanged -= OnSizeChanged;
	}
}

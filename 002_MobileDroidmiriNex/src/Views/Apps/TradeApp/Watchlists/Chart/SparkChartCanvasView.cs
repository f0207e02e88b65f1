/*
 * Draws a small line chart with a gradient fill for a series of values. Assigning Points stores
 * the series, caches its min and max and requests a redraw. At draw time each value is mapped to a
 * pixel: x comes from its index across the view width, and y comes from the cached range scaled to
 * the height. The stroke color follows DirectionType and is resolved again and redrawn only when
 * that value changes.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

using Application = Android.App.Application;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.Chart;
using Mobile.ViewModels.Extensions;
using Core.Framework.Extension.Chart;
using Mobile.ViewModels.Chart;

using PointF = Core.Framework.Extension.Chart.PointF;
using Resource = Mobile.Droid.miriNex.Resource;

// ReSharper disable BuiltInTypeReferenceStyle
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists.Chart
{
  /// <summary>
  /// Only the attribute-set constructor is declared, so the view is meant to be inflated from XML.
  /// </summary>
  [Register("ctrader.SparkChartCanvasView")]
  public class SparkChartCanvasView : View
  {
    private IReadOnlyList<double> _points;
    /// <summary>
    /// Cached by the Points setter, so drawing does not rescan the series.
    /// </summary>
    private MinMax _pointMinMax;
    private SparkChartDirectionType _directionType;
    private Color _lineColor;

    public SparkChartCanvasView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
      // Resolves the color for the default DirectionType before any direction is bound.
      UpdateLineColor();
    }

    protected override void OnDraw(Canvas canvas)
    {
      base.OnDraw(canvas);

      // Nothing is drawn for a null or empty series.
      if (Points == null || Points.Count == 0)
      {
        return;
      }

      var canvasPoints = CreateCanvasPoints();

      var gradientStartColor = _lineColor.AddTransparency(20);
      var gradientEndColor = ColorExtensions.ColorFromResourceId(Android.Resource.Color.Transparent);

      // The fill goes down first and the stroke after it, so the line is painted on top of the
      // fill.
      canvas.DrawGradient(canvasPoints, gradientStartColor, gradientEndColor);
      canvas.DrawStroke(canvasPoints, _lineColor);
    }

    private PointF[] CreateCanvasPoints()
    {
      var indexToPixelsTransformation = new IndexToPixelsTransformation(Width, Points.Count);
      // The range comes from the cached min/max, not from Points directly.
      var yTransformation = YTransformationFactory.Create(_pointMinMax.Min, _pointMinMax.Max, Height, 2);

      var canvasPoints = new PointF[Points.Count];

      for (var i = 0; i < canvasPoints.Length; i++)
      {
        var x = indexToPixelsTransformation.GetPixelByIndex(i);
        var y = (float)yTransformation.GetPixelByPrice(Points[i]);
        canvasPoints[i] = new PointF(x, y);
      }

      return canvasPoints;
    }

    public IReadOnlyList<double> Points
    {
      get => _points;
      set
      {
        // Every assignment, even of the same list, recomputes the range and invalidates the view.
        _points = value;
        CalculateRoiMinMax();

        Invalidate();
      }
    }

    private void CalculateRoiMinMax()
    {
      // With null, the previous min/max is kept, but OnDraw exits early anyway.
      if (Points == null)
      {
        return;
      }

      _pointMinMax = Points.GetMinMax();
    }

    public SparkChartDirectionType DirectionType
    {
      get => _directionType;
      [UsedImplicitly]
      set
      {
        // Setting the same direction again, for example Up then Up, leaves the color alone and
        // skips the redraw.
        if (_directionType == value)
        {
          return;
        }

        _directionType = value;
        
        UpdateLineColor();
        
        Invalidate();
      }
    }

    private void UpdateLineColor()
    {
      _lineColor = ColorExtensions.ColorFromResourceId(GetLineColorId());
    }

    /// <summary>
    /// Maps Hold, Up and Down to the brand, success and alert colors; any other value throws.
    /// </summary>
    private int GetLineColorId() => DirectionType switch
    {
      SparkChartDirectionType.Hold => Resource.Color.t_brand,
      SparkChartDirectionType.Up => Resource.Color.t_status_success,
      SparkChartDirectionType.Down => Resource.Color.t_status_alert,
      _ => throw new ArgumentOutOfRangeException($"Can not determine color for {DirectionType}")
    };
  }
}

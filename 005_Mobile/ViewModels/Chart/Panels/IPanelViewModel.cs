/*
 * The contract every chart panel meets for its view, main or indicator: its contexts, options,
 * colors, size and scale precision, the overlays drawn on it, calls that move or rescale its
 * visible range, and an event asking the view to redraw. MainPanelViewModel and indicator panels
 * both build on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Panels.Indicators;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IPanelViewModel : INotifyPropertyChanged
    {
        IPanelContext PanelContext { get; }

        IChartContext ChartContext { get; }

        IChartContextViewModel ChartContextViewModel { get; }

        IChartOptionsViewModel ChartOptionsViewModel { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        ISizeProvider SizeProvider { get; }

        int ScalePrecision { get; }

        IValueViewModel<bool> IsPeriodSeparatorsVisibleViewModel { get; }

        IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }

        ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }

        /// <summary>
        /// Read and set by the view; how each mode rescales prices is decided by the implementing
        /// panel.
        /// </summary>
        ScaleMode ScaleMode { get; set; }

        /// <summary>
        /// Asks for a repaint when no property changed; MainPanelViewModel requests it after
        /// rebuilding its indicator lines.
        /// </summary>
        event Action RedrawRequired;

        IReadOnlyList<double> GetHorizontalLines();

        /// <summary>
        /// CoercionMode decides how a position outside the data range is handled;
        /// MainPanelViewModel passes StayInMinMax.
        /// </summary>
        void ChangePosition(ChartXCoordinate xCoordinate, CoercionMode coercionMode);

        void MoveByXPixels(double pixels, CoercionMode coercionMode);

        /// <summary>
        /// Rescales the panel so the visible data fits its height.
        /// </summary>
        void ScaleToFit();
    }
}

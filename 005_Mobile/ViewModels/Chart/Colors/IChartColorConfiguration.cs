/*
 * Declares the read-only colours one theme supplies for a chart and for the menus, hints, sheets
 * and tool panels around it. Implementations return the same colours for the life of the instance.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// The colours a chart and its sheets and tool panels are drawn with, for one theme.
    /// </summary>
    public interface IChartColorConfiguration
    {
        Color Background { get; }

        Color AxisLabelForeground { get; }

        Color AxisSeparator { get; }

        Color GridStroke { get; }

        Color PeriodSeparatorsStroke { get; }

        Color TickVolume { get; }

        Color CrosshairMeasureStroke { get; }

        Color PanelTitleForeground { get; }

        Color InvalidDataWarningTextColor { get; }

        Color ConnectionStatusPanelBackgroundColor { get; }

        Color ConnectionStatusPanelTextColor { get; }

        Color DistanceMeasureOnImageTint { get; }

        Color DistanceMeasureOffImageTint { get; }

        Color MenuLabelForeground { get; }

        Color MenuLabelForeground_HalfTransparent { get; }

        /// <summary>
        /// In ChartColorConfiguration this is the foreground at alpha 191 of 255, more opaque than
        /// the half-transparent variant.
        /// </summary>
        Color MenuLabelForeground_QuarterTransparent { get; }

        Color MenuLabelAccentForeground { get; }

        Color ActiveHintTextColor { get; }

        Color HintTextColor { get; }

        /// <summary>
        /// Both palettes use half-transparent black here.
        /// </summary>
        Color OverlayBackground { get; }

        Color SheetPanelBackground { get; }

        Color SheetPanelDivider { get; }

        Color ToolsPanelBackground { get; }

        Color ToolsPanelTint { get; }
    }
}

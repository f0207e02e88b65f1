/*
 * Holds the two fixed chart palettes, dark and light, each built once by Create from five base
 * colours. Most roles take a base colour either as it is or with a lower alpha through WithAlpha,
 * so the two themes differ only in those base colours. The setters are private init, so neither
 * palette can change after its static field is set.
 */
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Chart.Colors
{
    public sealed class ChartColorConfiguration : IChartColorConfiguration
    {
        /// <summary>
        /// Single shared instances; ColorConfigurationProvider returns one of these for every
        /// chart.
        /// </summary>
        public static readonly IChartColorConfiguration Dark = Create(
            background: Color.FromArgb(255, 30, 33, 40), foreground: Color.FromArgb(255, 220, 223, 228),
            panel: Color.FromArgb(255, 41, 45, 54), divider: Color.FromArgb(255, 58, 63, 74), accent: Color.FromArgb(255, 64, 150, 255));

        public static readonly IChartColorConfiguration Light = Create(
            background: Color.FromArgb(255, 255, 255, 255), foreground: Color.FromArgb(255, 33, 37, 41),
            panel: Color.FromArgb(255, 245, 246, 248), divider: Color.FromArgb(255, 222, 225, 230), accent: Color.FromArgb(255, 0, 114, 229));

        public Color Background { get; private init; }

        public Color AxisLabelForeground { get; private init; }

        public Color AxisSeparator { get; private init; }

        public Color GridStroke { get; private init; }

        public Color PeriodSeparatorsStroke { get; private init; }

        public Color TickVolume { get; private init; }

        public Color CrosshairMeasureStroke { get; private init; }

        public Color PanelTitleForeground { get; private init; }

        public Color InvalidDataWarningTextColor { get; private init; }

        public Color ConnectionStatusPanelBackgroundColor { get; private init; }

        public Color ConnectionStatusPanelTextColor { get; private init; }

        public Color DistanceMeasureOnImageTint { get; private init; }

        public Color DistanceMeasureOffImageTint { get; private init; }

        public Color MenuLabelForeground { get; private init; }

        public Color MenuLabelForeground_HalfTransparent { get; private init; }

        public Color MenuLabelForeground_QuarterTransparent { get; private init; }

        public Color MenuLabelAccentForeground { get; private init; }

        public Color ActiveHintTextColor { get; private init; }

        public Color HintTextColor { get; private init; }

        public Color OverlayBackground { get; private init; }

        public Color SheetPanelBackground { get; private init; }

        public Color SheetPanelDivider { get; private init; }

        public Color ToolsPanelBackground { get; private init; }

        public Color ToolsPanelTint { get; private init; }

        /// <summary>
        /// Alpha runs out of 255. 128 is about half opaque. MenuLabelForeground_QuarterTransparent
        /// takes 191, about three quarters opaque, and so a quarter transparent. The dark
        /// foreground (220, 223, 228) at 180 gives slightly dimmed axis labels.
        /// </summary>
        private static ChartColorConfiguration Create(Color background, Color foreground, Color panel, Color divider, Color accent)
        {
            // The invalid-data warning, the connection-status colours and the overlay are the same
            // in both palettes. Only the roles built from the parameters change with the theme.
            return new ChartColorConfiguration
            {
                Background = background,
                AxisLabelForeground = WithAlpha(foreground, 180),
                AxisSeparator = divider,
                GridStroke = WithAlpha(divider, 160),
                PeriodSeparatorsStroke = WithAlpha(accent, 90),
                TickVolume = WithAlpha(accent, 120),
                CrosshairMeasureStroke = accent,
                PanelTitleForeground = WithAlpha(foreground, 200),
                InvalidDataWarningTextColor = Color.FromArgb(255, 229, 57, 53),
                ConnectionStatusPanelBackgroundColor = Color.FromArgb(255, 255, 171, 0),
                ConnectionStatusPanelTextColor = Color.FromArgb(255, 33, 37, 41),
                DistanceMeasureOnImageTint = accent,
                DistanceMeasureOffImageTint = WithAlpha(foreground, 160),
                MenuLabelForeground = foreground,
                MenuLabelForeground_HalfTransparent = WithAlpha(foreground, 128),
                MenuLabelForeground_QuarterTransparent = WithAlpha(foreground, 191),
                MenuLabelAccentForeground = accent,
                ActiveHintTextColor = accent,
                HintTextColor = WithAlpha(foreground, 128),
                OverlayBackground = Color.FromArgb(128, 0, 0, 0),
                SheetPanelBackground = panel,
                SheetPanelDivider = divider,
                ToolsPanelBackground = panel,
                ToolsPanelTint = foreground
            };
        }

        /// <summary>
        /// Keeps the red, green and blue and replaces alpha, whatever alpha the colour had. For
        /// example, the dark divider (58, 63, 74) with 160 gives the grid stroke ARGB (160, 58, 63,
        /// 74).
        /// </summary>
        private static Color WithAlpha(Color color, int alpha) => Color.FromArgb(alpha, color.R, color.G, color.B);
    }
}

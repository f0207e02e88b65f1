using System;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Chart
{
    public static class ChartConstants
    {
        /// <summary>
        /// Colour of a new drawing: opaque blue.
        /// </summary>
        public static readonly Color DefaultDrawingColor = Color.FromArgb(255, 33, 150, 243);

        /// <summary>
        /// Longest time between the taps of a double tap on the chart.
        /// </summary>
        public static readonly TimeSpan DoubleClickTimeOut = TimeSpan.FromMilliseconds(300);
    }
}

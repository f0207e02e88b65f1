using Core.Framework.Extension.System;

namespace Common.Domain.Chart
{
    public static class ChartConstants
    {
        /// <summary>
        /// Colour of a new drawing: opaque blue.
        /// </summary>
        public static readonly Color DefaultDrawingColor = Color.FromArgb(255, 33, 150, 243);
    }
}

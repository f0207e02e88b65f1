/*
 * Holds the chart's visible horizontal window (start coordinate, pixel width, bar count and zoom)
 * and tells listeners which parts of it changed. Update compares each new value with the stored
 * one and collects flags. It then stores all values and raises Changed once, only if a flag is
 * set, so handlers already read the new values. A different zoom parameters object is reported as
 * an XCoordinate change.
 */
using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public sealed class ViewPort : IViewPort
    {
        private IZoomParameters _zoomParameters;

        public ViewPort(IZoomParameters zoomParameters)
        {
            _zoomParameters = zoomParameters;
        }

        public ChartXCoordinate XCoordinate { get; private set; }

        public double Width { get; private set; }

        public int RecordCount { get; private set; }

        public int MaxVisibleIndex
        {
            get
            {
                // Counts partly shown bars as visible: offset 5, width 100 and bar distance 10
                // give ceil(10.5) = 11 bars.
                var visible = (int)Math.Ceiling((XCoordinate.Offset + Width) / _zoomParameters.BarDistance);
                // With index 20 and 11 visible bars the last index is 30, capped at the last
                // record when fewer bars exist.
                return Math.Min(RecordCount - 1, XCoordinate.Index + visible - 1);
            }
        }

        /// <summary>
        /// Starts so that the last bars fill the width: 200 records, width 100 and bar distance 10
        /// give index 190.
        /// </summary>
        public int DefaultStartIndex => RecordCount - (int)Math.Floor(Width / _zoomParameters.BarDistance);

        public event Action<ViewPortFields> Changed;

        public void Update(ChartXCoordinate xCoordinate, double width, int recordCount, IZoomParameters zoomParameters)
        {
            var fields = ViewPortFields.None;
            // Zoom is compared by reference, so an equal but new parameters object still counts as
            // a change.
            if (!xCoordinate.Equals(XCoordinate) || !ReferenceEquals(zoomParameters, _zoomParameters))
            {
                fields |= ViewPortFields.XCoordinate;
            }

            if (width != Width)
            {
                fields |= ViewPortFields.Width;
            }

            if (recordCount != RecordCount)
            {
                fields |= ViewPortFields.RecordCount;
            }

            XCoordinate = xCoordinate;
            Width = width;
            RecordCount = recordCount;
            _zoomParameters = zoomParameters;
            if (fields != ViewPortFields.None)
            {
                Changed?.Invoke(fields);
            }
        }
    }
}

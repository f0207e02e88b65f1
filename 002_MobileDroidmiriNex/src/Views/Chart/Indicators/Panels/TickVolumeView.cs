/*
 * Draws a tick-volume column for each bar whose open time lies between the chart's start and end
 * dates. Each column is centred on its bar's pixel, grows up from the bottom edge in proportion to
 * the largest visible volume, and is painted with Stroke. IsDrawAllowed requires a time
 * transformation and at least one record, and drawing continues while the chart is flinging.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Tick volume of the visible bars as columns along the bottom of the main panel, the highest
    /// visible volume taking a fifth of the panel's height.
    /// </summary>
    [Register("ctrader.TickVolumeView")]
    public sealed class TickVolumeView : PanelSubView
    {
        private const float MaxHeightFraction = 0.2f;
        /// <summary>
        /// Columns take 60% of the spacing between neighbouring bars, which leaves a gap between
        /// them.
        /// </summary>
        private const float ColumnWidthFraction = 0.6f;

        private Color _stroke;

        public TickVolumeView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        protected override bool DrawInFlingMode => true;

        protected override bool IsDrawAllowed
        {
            get
            {
                var dataManager = PanelViewModel?.ChartContext.UIThreadDataManager;
                return PanelViewModel?.ChartContext.DateTimeTransformation != null
                    && dataManager != null
                    && dataManager.RecordCount > 0;
            }
        }

        public Color Stroke
        {
            get => _stroke;
            set
            {
                _stroke = value;
                // Changing the colour redraws at once.
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            if (PanelViewModel == null)
            {
                return;
            }

            var chartContext = PanelViewModel.ChartContext;
            var dateTimeTransformation = chartContext.DateTimeTransformation;
            var calculator = chartContext.DateTimeTransformationCalculator;
            var dataManager = chartContext.UIThreadDataManager;
            var first = calculator.StartDate(dateTimeTransformation);
            var last = calculator.EndDate(dateTimeTransformation);

            var columns = new List<(float X, double Volume)>();
            var maxVolume = 0d;
            // Every record is scanned and only those inside the visible date range are kept. The
            // maximum is therefore taken over visible bars only, so the scaling changes as the
            // chart scrolls.
            for (var i = 0; i < dataManager.RecordCount; i++)
            {
                var openTime = dataManager.OpenTime[i].DateTime;
                if (openTime < first || openTime > last)
                {
                    continue;
                }

                var volume = dataManager.TickVolume[i];
                columns.Add(((float)calculator.GetPixelByDateTime(dateTimeTransformation, openTime), volume));
                maxVolume = Math.Max(maxVolume, volume);
            }

            // No visible bars, or only zero volumes, draws nothing; this also keeps the division
            // below away from zero.
            if (columns.Count == 0 || maxVolume <= 0)
            {
                return;
            }

            // The spacing comes from the first two visible columns, and a single column falls back
            // to 1 px. For example, bars 20 px apart give 12 px columns.
            var columnWidth = columns.Count > 1 ? Math.Abs(columns[1].X - columns[0].X) * ColumnWidthFraction : 1f;
            var paint = PaintCache.Instance.GetImmutableFillPaint(Stroke);
            foreach (var (x, volume) in columns)
            {
                // For example, with Height 500 and a volume at half the maximum: top = 500 − 0.5 ×
                // 500 × 0.2 = 450, a 50 px column.
                var top = Height - (float)(volume / maxVolume) * Height * MaxHeightFraction;
                canvas.DrawRect(x - columnWidth / 2f, top, x + columnWidth / 2f, Height, paint);
            }
        }
    }
}

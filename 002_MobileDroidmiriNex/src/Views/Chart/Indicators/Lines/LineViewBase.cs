/*
 * Base view for indicator lines. It holds the line view model, exposes the view model's panel
 * context and that panel's chart context, and calls Invalidate when the date-time transform, price
 * transform, viewport or series data change. Subscriptions are made in OnAttachedToWindow and
 * undone one for one in OnDetachedFromWindow, so a view reacts only while attached. Subclasses
 * implement OnDraw.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Common.Domain.DataSeries;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
    public class LineViewBase : ViewWithLogs, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        protected readonly IIndicatorLineViewModel IndicatorLineViewModel;

        protected LineViewBase(Context context, IIndicatorLineViewModel indicatorLineViewModel)
            : base(context)
        {
            IndicatorLineViewModel = indicatorLineViewModel;
        }

        /// <summary>
        /// Read through the view model on every access rather than cached, so it reflects the view
        /// model's current panel context.
        /// </summary>
        protected IPanelContext PanelContext => IndicatorLineViewModel.PanelContext;

        protected IChartContext ChartContext => PanelContext.ChartContext;

        public void OnDateTimeTransformationChanged()
        {
            Invalidate();
        }

        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        /// <summary>
        /// The event arguments are ignored: any viewport change, whole-series change or
        /// single-value change causes a full redraw.
        /// </summary>
        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            Invalidate();
        }

        private void OnAllValuesChanged(WritableDataSeries<double> writableDataSeries)
        {
            Invalidate();
        }

        private void OnValueChanged(WritableDataSeries<double> writableDataSeries, int index)
        {
            Invalidate();
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Each subscription made here has a matching removal in OnDetachedFromWindow, and any
            // new one must be paired the same way.
            ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);
            ChartContext.ViewPort.Changed += OnViewPortChanged;
            IndicatorLineViewModel.DataSeries.AllValuesChanged += OnAllValuesChanged;
            IndicatorLineViewModel.DataSeries.ValueChanged += OnValueChanged;

            PanelContext.PriceTransformationChangedEvent.AddListener(this, true);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // The removals mirror the attach order so the view is not left subscribed to the
            // contexts or series after it leaves the window.
            ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            ChartContext.ViewPort.Changed -= OnViewPortChanged;
            IndicatorLineViewModel.DataSeries.AllValuesChanged -= OnAllValuesChanged;
            IndicatorLineViewModel.DataSeries.ValueChanged -= OnValueChanged;

            PanelContext.PriceTransformationChangedEvent.RemoveListener(this);
        }
    }
}

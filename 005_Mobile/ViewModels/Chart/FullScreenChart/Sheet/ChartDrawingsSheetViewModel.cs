/*
 * Offers one command per drawing type on the chart's drawings sheet. Every command comes from the
 * same local factory, so the commands differ only in the drawing type they add.
 */
using System;
using Common.Domain.Drawings;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// The chart's drawing tools: each adds its drawing to the chart's symbol (placed as the drawing placement setting says,
    /// on the main thread, where the drawings are kept) and closes the sheet.
    /// </summary>
    public sealed class ChartDrawingsSheetViewModel : ViewModelBase, IChartDrawingsSheetViewModel
    {
        /// <summary>
        /// The close and added callbacks are invoked by every command. Create passes in a sheet
        /// hide and an analytics tracker.
        /// </summary>
        public ChartDrawingsSheetViewModel(IChartColorsViewModel colorsViewModel, IMainThreadDrawingRepository drawings,
                                           IMainThreadDispatcher mainThreadDispatcher, string symbolName, Action close, Action<DrawingType> added)
        {
            MainThreadChartColorsViewModel = colorsViewModel;

            // Each command queues the new drawing on the main thread dispatcher. Then, without
            // waiting for the drawing to be added, it reports the type and closes the sheet on the
            // thread that ran the command.
            IMobileCommand Add(DrawingType type) => new MobileCommand(() =>
            {
                // The repository is reached only through the dispatcher. Because the call is
                // asynchronous, the drawing may appear after the sheet has already closed.
                mainThreadDispatcher.ExecuteAsync(() => drawings.AddDrawing(symbolName, type, true));
                added(type);
                close();
            });

            AddHorizontalLineCommand = Add(DrawingType.HorizontalLine);
            AddVerticalLineCommand = Add(DrawingType.VerticalLine);
            AddTrendLineCommand = Add(DrawingType.TrendLine);
            AddRayCommand = Add(DrawingType.Ray);
            AddFibonacciRetracementCommand = Add(DrawingType.FibonacciRetracement);
            AddEquidistantPriceChannelCommand = Add(DrawingType.EquidistantPriceChannel);
            AddRectangleCommand = Add(DrawingType.Rectangle);
            AddArrowLineCommand = Add(DrawingType.ArrowLine);
            AddTriangleCommand = Add(DrawingType.Triangle);
        }

        public IChartColorsViewModel MainThreadChartColorsViewModel { get; }

        public IMobileCommand AddHorizontalLineCommand { get; }

        public IMobileCommand AddVerticalLineCommand { get; }

        public IMobileCommand AddTrendLineCommand { get; }

        public IMobileCommand AddRayCommand { get; }

        public IMobileCommand AddFibonacciRetracementCommand { get; }

        public IMobileCommand AddEquidistantPriceChannelCommand { get; }

        public IMobileCommand AddRectangleCommand { get; }

        public IMobileCommand AddArrowLineCommand { get; }

        public IMobileCommand AddTriangleCommand { get; }
    }
}

/*
 * Connects the drawing repository to one panel's drawing view. The constructor hands the view a
 * single rendering-model collection and subscribes to the repository, the drawing selection and,
 * when the grid area is a view, single taps; Dispose removes all of these. Each repository change
 * runs Rebuild, which resubscribes the matching drawings, refills the collection, places unplaced
 * drawings, publishes the _shown snapshot and sets the chart mode. Taps arrive on the UI thread
 * and work on that snapshot. Selection and prototype completion are posted to the main thread
 * through the dispatcher, and the Selected event is handled by OnDrawingSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Geometry;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Extensions;
using Mobile.Views.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Feeds a panel's drawing views with the drawings of the chart's symbol that pass the panel's filter, and
    /// repaints them whenever a drawing is added, removed, moved, restyled or (de)selected. A drawing put on the chart at
    /// once (from the tools, with no points yet) is placed in the middle of what the panel shows. A tap on the panel's grid
    /// area selects the drawing under the finger (the chart's selected drawing, whose tools show) or, away from them all,
    /// none; while a drawing is placed by taps (a prototype, which keeps the chart from scrolling and zooming) each tap gives
    /// it its next point, and the last makes it a drawing.
    /// </summary>
    public sealed class DrawingsController : IDrawingsController
    {
        /// <summary>
        /// Tap tolerance in device-independent units, converted to pixels by ToPixelsFloat on each
        /// hit test. A tap up to this far from a line or outline still counts as a hit.
        /// </summary>
        private const float TapReachInDiu = 12;

        private readonly IDrawingsView _view;
        private readonly IPanelContext _panelContext;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IDrawingFilter _filter;
        private readonly IViewWithSize _gridArea;
        /// <summary>
        /// Handed to the view once in the constructor. Rebuild and Dispose clear and refill this
        /// same instance, so the view never needs a new one.
        /// </summary>
        private readonly RepositoryItemsCollection<IRenderingModel> _renderingModels = new RepositoryItemsCollection<IRenderingModel>();
        /// <summary>
        /// The drawings whose five change events are wired to OnDrawingChanged, kept so that
        /// Unsubscribe detaches exactly those.
        /// </summary>
        private readonly List<IMainThreadDrawing> _subscribed = new List<IMainThreadDrawing>();
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly ISingleTapGestureRecognizer _tapRecognizer;
        /// <summary>
        /// An array snapshot of _subscribed, replaced as a whole at the end of each Rebuild and
        /// read by the tap, selection and hit-test paths.
        /// </summary>
        private IMainThreadDrawing[] _shown = Array.Empty<IMainThreadDrawing>();

        public DrawingsController(IDrawingsView view, IViewWithSize gridArea, IPanelContext panelContext, IMainThreadDrawingRepository repository,
                                  IDrawingFilter filter, ISingleTapGestureRecognizerFactory tapRecognizerFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _gridArea = gridArea;
            _view = view;
            _panelContext = panelContext;
            _repository = repository;
            _filter = filter;
            _mainThreadDispatcher = mainThreadDispatcher;
            // The view gets the live collection before anything is added, so the first Rebuild's
            // additions already reach it.
            _view.SetRenderingModels(_renderingModels);
            // Tap handling exists only when the grid area is also an IView; otherwise
            // _tapRecognizer stays null and Dispose skips releasing it.
            if (gridArea is IView gridAreaView)
            {
                _tapRecognizer = tapRecognizerFactory.Create(gridAreaView);
                _tapRecognizer.SingleTap += OnSingleTap;
            }

            _panelContext.ChartContext.DrawingSelection.Selected += OnDrawingSelected;
            // With a null repository nothing is subscribed and Rebuild, which reads
            // _repository.Items, is never run, so the panel shows no drawings.
            if (_repository != null)
            {
                _repository.Items.Changed += Rebuild;
                // The initial fill; after this, every change of the repository's items runs the
                // whole rebuild again.
                Rebuild();
            }
        }

        /// <summary>
        /// Detaches from the tap recognizer, the selection, the repository and every drawing, then
        /// empties the collection the view still holds.
        /// </summary>
        public void Dispose()
        {
            _tapRecognizer?.Release();
            _panelContext.ChartContext.DrawingSelection.Selected -= OnDrawingSelected;
            if (_repository != null)
            {
                _repository.Items.Changed -= Rebuild;
            }

            Unsubscribe();
            _renderingModels.Clear();
        }

        private void Rebuild()
        {
            // Old subscriptions go first, so a drawing that stays is not subscribed twice and a
            // removed one stops triggering redraws.
            Unsubscribe();
            _renderingModels.Clear();
            string symbolName = _panelContext.ChartContext.SymbolName;
            // ToArray makes the loop run over a copy of the items.
            foreach (var drawing in _repository.Items.ToArray())
            {
                // With no chart symbol set, drawings of every symbol pass the symbol check; the
                // filter still applies to each of them.
                if ((symbolName == null || drawing.SymbolName == symbolName) && _filter.IsMatch(drawing))
                {
                    drawing.PointsUpdatedFromMainThread += OnDrawingChanged;
                    drawing.PointsUpdatedFromUiThread += OnDrawingChanged;
                    drawing.SettingsChanged += OnDrawingChanged;
                    drawing.SelectedShapeChangedFromMainThread += OnDrawingChanged;
                    drawing.SelectedShapeUpdatedFromUiThread += OnDrawingChanged;
                    _subscribed.Add(drawing);
                    // Prototypes are being placed by taps, so their missing points are left empty
                    // rather than given default positions.
                    if (!(drawing is IMainThreadDrawingPrototype))
                    {
                        Place(drawing);
                    }

                    // Each shown drawing, prototypes included, gets one rendering model in
                    // repository order.
                    _renderingModels.Add(new RenderingModel(drawing));
                }
            }

            // Published only after the loop, so readers of _shown never see a half-built list.
            _shown = _subscribed.ToArray();
            ChartModeValueSource mode = _panelContext.ChartContext.Mode;
            // Any prototype on this panel switches the chart into placement mode. When none is
            // left, placement mode falls back to Default, and any other mode is left as it is.
            if (_shown.Any(drawing => drawing is IMainThreadDrawingPrototype))
            {
                mode.SetValue(ChartMode.DrawingPlacement);
            }
            else if (mode.Value == ChartMode.DrawingPlacement)
            {
                mode.SetValue(ChartMode.Default);
            }

            _view.RequestRedraw();
        }

        private void Unsubscribe()
        {
            foreach (var drawing in _subscribed)
            {
                drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
                drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
                drawing.SettingsChanged -= OnDrawingChanged;
                drawing.SelectedShapeChangedFromMainThread -= OnDrawingChanged;
                drawing.SelectedShapeUpdatedFromUiThread -= OnDrawingChanged;
            }

            _subscribed.Clear();
        }

        /// <summary>
        /// Gives the points not placed yet a place in the visible area: a horizontal line its middle price, a vertical line its
        /// middle time, the points of the other drawings spread from its lower left third to its upper right third.
        /// </summary>
        private void Place(IMainThreadDrawing drawing)
        {
            var chartContext = _panelContext.ChartContext;
            var yTransformation = _panelContext.YTransformation;
            var xTransformation = chartContext.DateTimeTransformation;
            // Without both transformations or a laid-out grid of positive size, there is no
            // visible area to map, so the points stay unplaced until a later Rebuild.
            if (yTransformation == null || xTransformation == null || _gridArea == null || _gridArea.Width <= 0 || _gridArea.Height <= 0)
            {
                return;
            }

            // Price(share) is the price at that fraction of the grid's height in pixels.
            // Time(share) is the bar time at that fraction of its width, with the bar index
            // rounded to a whole number.
            double Price(double share) => yTransformation.GetPriceByPixel(_gridArea.Height * share);
            DateTime Time(double share) => chartContext.DateTimeTransformationCalculator.GetUserDateTimeByIndex(
                (int)Math.Round(chartContext.DateTimeTransformationCalculator.GetIndexByPixel(xTransformation, _gridArea.Width * share)));

            bool placed = false;
            switch (drawing)
            {
                case IHorizontalLine line when line.Price == null:
                    line.Price = Price(0.5);
                    placed = true;
                    break;
                case IVerticalLine line when line.DateTime == null:
                    line.DateTime = Time(0.5);
                    placed = true;
                    break;
                default:
                    IPoint[] points = DrawingPoints.GetPoints(drawing);
                    for (int i = 0; i < points.Length; i++)
                    {
                        // Null entries are skipped, and a point missing either coordinate has both
                        // of them overwritten.
                        if (points[i] != null && (points[i].Price == null || points[i].DateTime == null))
                        {
                            // The x share runs from 1/3 to 2/3 in equal steps: with two points
                            // they sit at 1/3 and 2/3, and with three at 1/3, 1/2 and 2/3.
                            // Math.Max keeps a single point from dividing by zero and puts it at
                            // 1/3.
                            points[i].DateTime = Time(1.0 / 3 + i / 3.0 / Math.Max(points.Length - 1, 1));
                            // Even-indexed points go to 2/3 of the height and odd ones to 1/3, so
                            // consecutive points alternate between the two levels.
                            points[i].Price = Price(i % 2 == 0 ? 2.0 / 3 : 1.0 / 3);
                            placed = true;
                        }
                    }

                    break;
            }

            if (placed)
            {
                // Raised once, after all points are set, and only when something was placed.
                drawing.RaisePointsUpdatedFromMainThread();
            }
        }

        private void OnDrawingChanged(IMainThreadDrawing drawing)
        {
            // Every subscribed event, whichever thread raises it, only asks the view to redraw;
            // the drawing argument is not needed.
            _view.RequestRedraw();
        }

        /// <summary>Runs on the UI thread: places the prototype's next point, else selects the drawing tapped (or none).</summary>
        private void OnSingleTap(PixelCoordinates tap)
        {
            // Reads the snapshot once, so the whole handler works on one consistent list even if
            // Rebuild replaces the field meanwhile.
            IMainThreadDrawing[] shown = _shown;
            // While a prototype is shown, every tap goes to placing it, and selection waits until
            // it is complete.
            IMainThreadDrawing prototype = shown.FirstOrDefault(drawing => drawing is IMainThreadDrawingPrototype);
            if (prototype != null)
            {
                PlaceNextPoint(prototype, tap);
                return;
            }

            // When several drawings are hit, the last one in the list wins. When none is hit,
            // tapped is null, which clears the selection.
            IMainThreadDrawing tapped = shown.LastOrDefault(drawing => IsTapped(drawing, tap));
            // Selection is changed only on the main thread, so the tap posts it there instead of
            // selecting directly.
            _mainThreadDispatcher.ExecuteAsync(() => _panelContext.ChartContext.DrawingSelection.Select(tapped));
        }

        /// <summary>Runs on the main thread: the selected drawing shows its frame selected, the others nothing.</summary>
        private void OnDrawingSelected()
        {
            IMainThreadDrawing selected = _panelContext.ChartContext.DrawingSelection.Drawing;
            foreach (IMainThreadDrawing drawing in _shown)
            {
                // Part with -1 gives the drawing's frame shape. Lines fall to
                // SelectedShape.Nothing in Part, so a selected line shows no shape.
                drawing.SetSelectedShapeFromMainThread(drawing == selected ? Part(drawing, -1) : SelectedShape.Nothing);
            }
        }

        /// <summary>
        /// Gives the prototype the tapped time and price as its next point (a horizontal line its price, a vertical line its
        /// time); once it has them all the repository makes it a drawing.
        /// </summary>
        private void PlaceNextPoint(IMainThreadDrawing prototype, PixelCoordinates tap)
        {
            var chartContext = _panelContext.ChartContext;
            var yTransformation = _panelContext.YTransformation;
            var xTransformation = chartContext.DateTimeTransformation;
            // Without the transformations the tap cannot become a price and a time, so it is
            // dropped and the prototype is left unchanged.
            if (yTransformation == null || xTransformation == null)
            {
                return;
            }

            double price = yTransformation.GetPriceByPixel(tap.Y);
            DateTime time = chartContext.DateTimeTransformationCalculator.GetUserDateTimeByIndex(
                (int)Math.Round(chartContext.DateTimeTransformationCalculator.GetIndexByPixel(xTransformation, tap.X)));
            // Lines take a single tap, so they stay complete; only multi-point drawings can set
            // this to false.
            bool isComplete = true;
            switch (prototype)
            {
                case IHorizontalLine line:
                    line.Price = price;
                    break;
                case IVerticalLine line:
                    line.DateTime = time;
                    break;
                default:
                    IPoint[] points = DrawingPoints.GetPoints(prototype);
                    // The first non-null point lacking a price or a time is the next one to fill,
                    // so points are filled in index order, one per tap.
                    int next = Array.FindIndex(points, point => point != null && (point.Price == null || point.DateTime == null));
                    // A prototype with no point left to fill gets no update here and is not turned
                    // into a drawing.
                    if (next < 0)
                    {
                        return;
                    }

                    points[next].Price = price;
                    points[next].DateTime = time;
                    // Completion depends on filling the last index: with three points, taps fill
                    // indexes 0, 1 and 2, and only the third tap completes it.
                    isComplete = next == points.Length - 1;
                    // Marks the point just placed as the prototype's selected shape.
                    prototype.SetSelectedShapeFromUiThread(Part(prototype, next));
                    break;
            }

            // Uses the UI-thread variant because this runs from the tap handler.
            prototype.RaisePointsUpdatedFromUIThread();
            if (isComplete)
            {
                // The repository converts the prototype on the main thread, identified by its
                // InstanceId. If its items change as a result, Rebuild runs and re-evaluates
                // placement mode.
                _mainThreadDispatcher.ExecuteAsync(() => _repository.CreateDrawingFromPrototype(prototype.InstanceId));
            }
        }

        /// <summary>
        /// Whether the tap is on the drawing as it is drawn: within a finger's reach of a line, or inside or on the outline of
        /// a rectangle, triangle, Fibonacci retracement's levels or price channel.
        /// </summary>
        private bool IsTapped(IMainThreadDrawing drawing, PixelCoordinates tap)
        {
            var chartContext = _panelContext.ChartContext;
            var yTransformation = _panelContext.YTransformation;
            var xTransformation = chartContext.DateTimeTransformation;
            if (yTransformation == null || xTransformation == null)
            {
                return false;
            }

            // The tolerance is converted to pixels on every call, so each comparison below is in
            // screen pixels.
            double reach = TapReachInDiu.ToPixelsFloat();
            double X(DateTime time) => chartContext.DateTimeTransformationCalculator.GetPixelByDateTime(xTransformation, time);
            // A point maps to the screen only when both its price and its time are set. A null or
            // half-placed point gives null, so the guarded cases below do not match a drawing with
            // unplaced points.
            PixelCoordinates? Pixel(IPoint point) => point?.Price is double price && point.DateTime is DateTime time
                ? new PixelCoordinates(X(time), yTransformation.GetPixelByPrice(price))
                : null;

            switch (drawing)
            {
                case IHorizontalLine line:
                    return line.Price is double linePrice && Math.Abs(yTransformation.GetPixelByPrice(linePrice) - tap.Y) <= reach;
                case IVerticalLine line:
                    return line.DateTime is DateTime lineTime && Math.Abs(X(lineTime) - tap.X) <= reach;
                case IMainThreadBeam beam when Pixel(beam.StartPoint) is PixelCoordinates start && Pixel(beam.EndPoint) is PixelCoordinates end:
                    // A ray is tested as a segment from its start through its end, extended by
                    // width + height pixels, which is at least the grid's diagonal. Math.Max with
                    // 1 avoids dividing by zero; coincident points give a zero direction, and the
                    // ray collapses to its start.
                    if (drawing.DrawingType == DrawingType.Ray)
                    {
                        double length = Math.Max(Math.Sqrt(Square(end.X - start.X) + Square(end.Y - start.Y)), 1);
                        double far = _gridArea.Width + _gridArea.Height;
                        end = new PixelCoordinates(start.X + (end.X - start.X) / length * far, start.Y + (end.Y - start.Y) / length * far);
                    }

                    return DistanceToSegment(tap, start, end) <= reach;
                case IMainThreadRectangle rectangle when Pixel(rectangle.StartPoint) is PixelCoordinates start && Pixel(rectangle.EndPoint) is PixelCoordinates end:
                    // The four corners are built from the two diagonal points in outline order, so
                    // the crossing test sees a proper rectangle.
                    return IsOnOrInside(tap, reach, start, new PixelCoordinates(end.X, start.Y), end, new PixelCoordinates(start.X, end.Y));
                case IMainThreadFibonacciRetracement fibonacci when Pixel(fibonacci.StartPoint) is PixelCoordinates start && Pixel(fibonacci.EndPoint) is PixelCoordinates end:
                    // A Fibonacci retracement is tested as the rectangle its two points span.
                    return IsOnOrInside(tap, reach, start, new PixelCoordinates(end.X, start.Y), end, new PixelCoordinates(start.X, end.Y));
                case IMainThreadTriangle triangle when Pixel(triangle.FirstPoint) is PixelCoordinates first && Pixel(triangle.SecondPoint) is PixelCoordinates second:
                    // A triangle still missing its third point is tested as the segment between
                    // its first two.
                    return Pixel(triangle.ThirdPoint) is PixelCoordinates third
                        ? IsOnOrInside(tap, reach, first, second, third)
                        : DistanceToSegment(tap, first, second) <= reach;
                case IMainThreadEquidistantPriceChannel channel when Pixel(channel.StartPoint) is PixelCoordinates start && Pixel(channel.EndPoint) is PixelCoordinates end:
                    // shift is the pixel offset of the channel's parallel side: the screen
                    // distance between the start price and the start price plus Distance.
                    // Price.Value is non-null here because Pixel matched StartPoint only with a
                    // price.
                    double shift = yTransformation.GetPixelByPrice(channel.StartPoint.Price.Value + channel.Distance) - start.Y;
                    // The corners run start, end, shifted end, shifted start, so the parallelogram
                    // is traversed in order.
                    return IsOnOrInside(tap, reach, start, end, new PixelCoordinates(end.X, end.Y + shift), new PixelCoordinates(start.X, start.Y + shift));
                default:
                    return false;
            }
        }

        /// <summary>The selected shape of a drawing's point (by its index) or, for -1, of its frame; a line has none.</summary>
        private static SelectedShape Part(IMainThreadDrawing drawing, int point)
        {
            // A point index is cast straight to each drawing's shape enum, so index 0 becomes the
            // member with value 0; any negative index chooses Frame.
            return drawing switch
            {
                IMainThreadBeam => new SelectedBeam(point < 0 ? BeamSelectedShape.Frame : (BeamSelectedShape)point),
                IMainThreadFibonacciRetracement => new SelectedFibonacciRetracement(point < 0 ? BeamSelectedShape.Frame : (BeamSelectedShape)point),
                IMainThreadRectangle => new SelectedRectangle(point < 0 ? RectangleSelectedShape.Frame : (RectangleSelectedShape)point),
                IMainThreadTriangle => new SelectedTriangle(point < 0 ? TriangleSelectedShape.Frame : (TriangleSelectedShape)point),
                IMainThreadEquidistantPriceChannel => new SelectedEquidistantPriceChannel(
                    point < 0 ? EquidistantPriceChannelSelectedShape.Frame : (EquidistantPriceChannelSelectedShape)point),
                _ => SelectedShape.Nothing
            };
        }

        /// <summary>Whether the point lies inside the polygon (its corners in order) or within reach of its outline.</summary>
        private static bool IsOnOrInside(PixelCoordinates point, double reach, params PixelCoordinates[] corners)
        {
            bool inside = false;
            // Even-odd ray casting: j trails i, so each pass checks the edge from the previous
            // corner, and the first pass closes the polygon with the last corner.
            for (int i = 0, j = corners.Length - 1; i < corners.Length; j = i++)
            {
                PixelCoordinates a = corners[i], b = corners[j];
                // A point near any edge is a hit at once, which also covers taps just outside the
                // outline.
                if (DistanceToSegment(point, a, b) <= reach)
                {
                    return true;
                }

                // Counts crossings of a horizontal ray going right from the point. The Y test is
                // true only when the edge straddles the point's row, which also keeps b.Y - a.Y
                // from being zero in the division.
                if ((a.Y > point.Y) != (b.Y > point.Y) && point.X < (b.X - a.X) * (point.Y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }

            // An odd number of crossings means the point is inside.
            return inside;
        }

        private static double DistanceToSegment(PixelCoordinates point, PixelCoordinates a, PixelCoordinates b)
        {
            double lengthSquared = Square(b.X - a.X) + Square(b.Y - a.Y);
            // along is the point's projection onto the segment as a fraction of its length,
            // clamped to 0..1 so the nearest point stays on the segment; a zero-length segment
            // measures to a. Example: a=(0,0), b=(10,0) and point (15,3) give along 1.5, clamped
            // to 1, so the distance is taken from (10,0): sqrt(25+9) ≈ 5.83.
            double along = lengthSquared == 0 ? 0 : Math.Clamp(((point.X - a.X) * (b.X - a.X) + (point.Y - a.Y) * (b.Y - a.Y)) / lengthSquared, 0, 1);
            return Math.Sqrt(Square(point.X - (a.X + along * (b.X - a.X))) + Square(point.Y - (a.Y + along * (b.Y - a.Y))));
        }

        private static double Square(double value) => value * value;
    }
}

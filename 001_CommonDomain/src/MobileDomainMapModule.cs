/*
 * Builds a mapping module that pairs each persisted memento type with a factory for its map: line,
 * ray, arrow, triangle, rectangle, Fibonacci retracement and level, equidistant channel and
 * all-drawings mementos, plus watchlist state and the chart tutorial. Each Register call takes a
 * lambda, so a map object is created only when that lambda is invoked, not when the module is
 * constructed.
 */
using Core.Mapper.Configuration;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Persistence;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Watchlist;
using Common.Domain.Drawings.Triangle;

namespace Common.Domain
{
    /// <summary>
    /// Provides the mapping configuration for Domain Mementos.
    /// </summary>
    public class MobileDomainMapModule : MapModule
    {
        /// <summary>
        /// Registration happens in the constructor, so every map factory is in place as soon as the
        /// module exists.
        /// </summary>
        public MobileDomainMapModule()
        {
            Register<HorizontalLineMemento>(() => new HorizontalLineMementoMap());
            Register<VerticalLineMemento>(() => new VerticalLineMementoMap());

            Register<TrendLineMemento>(() => new TrendLineMementoMap());
            Register<RayMemento>(() => new RayMementoMap());

            Register<FibonacciRetracementMemento>(() => new FibonacciRetracementMementoMap());

            Register<RectangleMemento>(() => new RectangleMementoMap());

            Register<EquidistantPriceChannelMemento>(() => new EquidistantPriceChannelMementoMap());

            Register<AllDrawingsMemento>(() => new AllDrawingsMementoMap());

            // Both the single level memento and its collection get their own maps, each registered
            // separately.
            Register<FibonacciLevelMemento>(() => new FibonacciLevelMementoMap());
            Register<FibonacciLevelCollectionMemento>(() => new FibonacciLevelCollectionMementoMap());

            // Three watchlist mementos are mapped: the root symbol list, the last selected
            // watchlist and individual symbols.
            Register<WatchlistSymbolsRootMemento>(() => new WatchlistSymbolsRootMementoMap());
            Register<LastSelectedWatchlistMemento>(() => new LastSelectedWatchlistMementoMap());
            Register<WatchlistSymbolMemento>(() => new WatchlistSymbolMementoMap());
            Register<ChartTutorialMemento>(() => new ChartTutorialMementoMap());
            Register<ArrowLineMemento>(() => new ArrowLineMementoMap());

            Register<TriangleMemento>(() => new TriangleMementoMap());
        }
    }
}

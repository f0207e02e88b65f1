/*
 * Main-thread singleton store of chart drawings, kept in two collections: persisted finished
 * drawings and an optional unsaved prototype. Items joins both, so lookups by InstanceId search
 * them together. Each finished drawing is built by the drawing factory from a DrawingMemento kept
 * in the shared AllDrawingsMemento, subscribed so its setting or point edits request a save, and
 * mapped back to that memento for removal. The constructor rebuilds every finished drawing from
 * saved mementos. A new drawing becomes real or a prototype depending on placement mode;
 * CreateDrawingFromPrototype turns the prototype into a real drawing and discards all prototypes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Chat;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Joint;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Drawings
{
    [Export(InstanceKind.Singleton, typeof(IMainThreadDrawingRepository))]
    public sealed class MainThreadDrawingRepository : IMainThreadDrawingRepository, IDisposable
    {
        private readonly IChartPersistencePeriodicSaveService _chartPersistencePeriodicSaveService;
        private readonly Persistence.Drawings.AllDrawingsMemento _memento;
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _drawingPrototypes = new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);
        /// <summary>
        /// Links each finished drawing to the exact memento it came from, so removal can take that
        /// memento out of the persisted list; prototypes never appear here.
        /// </summary>
        private readonly Dictionary<IMainThreadDrawing, DrawingMemento> _drawingToMementoMap = new Dictionary<IMainThreadDrawing, DrawingMemento>();
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _finishedDrawings = new RepositoryItemsCollection<IMainThreadDrawing>(ThreadKind.Main);
        private readonly IDrawingFactory _drawingFactory;
        private readonly IDrawingMementoFactory _drawingMementoFactory;
        private readonly ICopyDrawingSettingsService _copyDrawingSettingsService;
        private readonly IDrawingPlacementModeDetectionService _placementModeDetectionService;

        public IRepositoryItems<IMainThreadDrawing> Items { get; }

        public MainThreadDrawingRepository(
            Persistence.Drawings.AllDrawingsMemento memento,
            IDrawingFactory drawingFactory,
            IDrawingMementoFactory drawingMementoFactory,
            ICopyDrawingSettingsService copyDrawingSettingsService,
            IDrawingPlacementModeDetectionService placementModeDetectionService,
            IChartPersistencePeriodicSaveService chartPersistencePeriodicSaveService,
            IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory)
        {
            ThreadAssert.IsMain();
            _memento = memento;
            _drawingFactory = drawingFactory;
            _drawingMementoFactory = drawingMementoFactory;
            _copyDrawingSettingsService = copyDrawingSettingsService;
            _placementModeDetectionService = placementModeDetectionService;
            _chartPersistencePeriodicSaveService = chartPersistencePeriodicSaveService;

            // Built before restoring, so restored drawings reach listeners through the joined
            // view.
            Items = jointRepositoryItemsCollectionFactory.Create<IMainThreadDrawing>(_finishedDrawings, _drawingPrototypes);

            // Must run after the factories are assigned, because each memento is turned into a
            // drawing by _drawingFactory.
            RestoreDrawingsFromMemento();
        }

        public void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart)
        {
            ThreadAssert.IsMain();
            
            // ToolBarButton creates a persisted drawing straight away; any other mode gives a
            // temporary prototype.
            var placementMode = _placementModeDetectionService.GetPlacementMode(addedFromChart);

            switch (placementMode)
            {
                case DrawingPlacementMode.ToolBarButton:
                    AddRealDrawing(symbolName, drawingType);
                    break;
                
                default:
                    AddDrawingPrototype(symbolName, drawingType);
                    break;
            }
        }

        public void DuplicateDrawing(string symbolName, string originalDrawingId)
        {
            // Searches finished drawings and prototypes alike; an unknown id is ignored silently
            // and nothing is saved.
            var originalDrawing = Items.FirstOrDefault(d => d.InstanceId == originalDrawingId);
            if (originalDrawing == null) return;
            
            // Only the settings are copied here, not the points, unlike
            // CreateDrawingFromPrototype.
            var memento = _copyDrawingSettingsService.CopySettings(originalDrawing);

            // The memento is added to the persisted list first, so the drawing built from it is
            // already backed by saved state.
            _memento.Drawings.Add(memento);
            
            AddDrawingFromMemento(memento, originalDrawingId);
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        public void CreateDrawingFromPrototype(string prototypeDrawingId)
        {
            var prototype = Items.FirstOrDefault(d => d.InstanceId == prototypeDrawingId);
            if (prototype == null) return;
            
            // Points are copied too, so the new real drawing appears where the prototype was
            // placed.
            var memento = _copyDrawingSettingsService.CopySettingsAndPoints(prototype);
            _memento.Drawings.Add(memento);
            
            // Selects the new drawing's frame, then clears every prototype, so the prototype does
            // not remain beside the drawing made from it.
            SelectDrawingFrame(AddDrawingFromMemento(memento));
            DeleteDrawingPrototypes();
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        public void Remove(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();
            
            // Prototypes are recognised by interface, so they skip the memento and save steps that
            // only finished drawings have.
            if (drawing is IMainThreadDrawingPrototype)
            {
                RemoveDrawingPrototype(drawing);
            }
            else
            {
                RemoveRealDrawing(drawing);
            }
        }

        public void DeleteDrawingPrototypes()
        {
            _drawingPrototypes.Clear();
        }
        
        private void RemoveRealDrawing(IMainThreadDrawing drawing)
        {
            // The indexer throws KeyNotFoundException for a drawing that is not a finished drawing
            // held by this repository.
            var memento = _drawingToMementoMap[drawing];
            _memento.Drawings.Remove(memento);
            // Detaches both handlers attached in AddDrawingFromMemento, so a removed drawing no
            // longer triggers saves.
            drawing.SettingsChanged -= OnDrawingSettingsChanged;
            drawing.PointsUpdatedFromUiThread -= OnDrawingSettingsChanged;
            _finishedDrawings.Remove(drawing);
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
            _drawingToMementoMap.Remove(drawing);
        }
        
        private void RemoveDrawingPrototype(IMainThreadDrawing drawing)
        {
            _drawingPrototypes.Remove(drawing);
        }

        private void AddRealDrawing(string symbolName, DrawingType drawingType)
        {
            var memento = CreateDrawingMemento(symbolName, drawingType);
            _memento.Drawings.Add(memento);

            AddDrawingFromMemento(memento);
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        /// <summary>
        /// Called only from the constructor; saves nothing, since the mementos came from persisted
        /// state.
        /// </summary>
        private void RestoreDrawingsFromMemento()
        {
            foreach (var drawingMemento in _memento.Drawings)
            {
                AddDrawingFromMemento(drawingMemento);
            }
        }

        private IMainThreadDrawing AddDrawingFromMemento(DrawingMemento drawingMemento, string originalDrawingId = null)
        {
            // originalDrawingId is null except when duplicating, where it names the source
            // drawing.
            var drawing = _drawingFactory.Create(drawingMemento, originalDrawingId);
            drawing.SettingsChanged += OnDrawingSettingsChanged;
            drawing.PointsUpdatedFromUiThread += OnDrawingSettingsChanged;
            
            // Dictionary.Add throws if the same drawing instance is added twice.
            _drawingToMementoMap.Add(drawing, drawingMemento);
            _finishedDrawings.Add(drawing);
            return drawing;
        }

        private void AddDrawingPrototype(string symbolName, DrawingType drawingType)
        {
            // only one prototype is allowed, there can't be several symbols selected at the same time
            _drawingPrototypes.Clear(); 

            // A prototype gets no memento, no save request and no subscription, so nothing about
            // it persists.
            var drawing = _drawingFactory.CreatePrototype(symbolName, drawingType);
            _drawingPrototypes.Add(drawing);
        }

        private static void SelectDrawingFrame(IMainThreadDrawing mainThreadDrawing)
        {
            // Vertical and horizontal lines get no frame and are left unselected. Any drawing type
            // not listed makes the default branch throw InvalidOperationException.
            SelectedShape selectedShape;
            
            switch (mainThreadDrawing)
            {
                case IVerticalLine _:
                    selectedShape = SelectedShape.Nothing;
                    break;
                
                case IHorizontalLine _:
                    selectedShape = SelectedShape.Nothing;
                    break;
                
                case IMainThreadBeam _:
                    selectedShape = new SelectedBeam(BeamSelectedShape.Frame);
                    break;
                
                case IMainThreadTriangle _:
                    selectedShape = new SelectedTriangle(TriangleSelectedShape.Frame);
                    break;
                
                case IMainThreadRectangle _:
                    selectedShape = new SelectedRectangle(RectangleSelectedShape.Frame);
                    break;
                
                case IMainThreadFibonacciRetracement _:
                    selectedShape = new SelectedFibonacciRetracement(BeamSelectedShape.Frame);
                    break;
                
                case IMainThreadEquidistantPriceChannel _:
                    selectedShape = new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Frame);
                    break;
                
                default:
                    throw new InvalidOperationException();
            }
            
            mainThreadDrawing.SetSelectedShapeFromMainThread(selectedShape);
        }
        
        /// <summary>
        /// Any style or lock change on a finished drawing, or a point moved from its settings, asks for the chart settings to be saved.
        /// </summary>
        private void OnDrawingSettingsChanged(IMainThreadDrawing obj)
        {
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }
        
        private DrawingMemento CreateDrawingMemento(string symbolName, DrawingType drawingType)
        {
            // The factory builds the memento from the type alone; the symbol is filled in
            // afterwards.
            var drawingMemento = _drawingMementoFactory.Create(drawingType);
            drawingMemento.SymbolName = symbolName;
            return drawingMemento;
        }

        public void Dispose()
        {
            // Items also holds prototypes, which were never subscribed; removing a handler that
            // was never added has no effect. The collections themselves are not cleared.
            foreach (var item in Items)
            {
                item.SettingsChanged -= OnDrawingSettingsChanged;
                item.PointsUpdatedFromUiThread -= OnDrawingSettingsChanged;
            }
        }
    }
}

/*
 * Tests MainThreadDrawingRepository with a real AllDrawingsMemento and fakes for its
 * collaborators. The fakes create only Fibonacci retracements, which lets the tests cast and
 * inspect the items. Depending on the placement mode, adding a drawing should either save a
 * memento or keep an unsaved prototype. A prototype can then be turned into a saved, selected
 * drawing, and removing that drawing drops its memento. Each of these changes, and each later
 * settings change, goes through RequestSettingsSave on the fake save service.
 */
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections.Joint;
using NSubstitute;
using Xunit;

namespace CommonDomain.Tests
{
    public class DrawingRepositoryTests
    {
        /// <summary>
        /// The memento is real, so the tests read _memento.Drawings directly to see what the
        /// repository saved.
        /// </summary>
        private readonly AllDrawingsMemento _memento = new AllDrawingsMemento();
        private readonly IDrawingPlacementModeDetectionService _placementMode = Substitute.For<IDrawingPlacementModeDetectionService>();
        private readonly IChartPersistencePeriodicSaveService _saveService = Substitute.For<IChartPersistencePeriodicSaveService>();
        private readonly ICopyDrawingSettingsService _copyService = Substitute.For<ICopyDrawingSettingsService>();

        /// <summary>
        /// The drawing factory wraps whatever memento it is given in a
        /// MainThreadFibonacciRetracement. Prototypes get a fresh GUID id and no levels. The copy
        /// service always returns a new EURUSD memento, so a drawing made from a prototype is saved
        /// under EURUSD.
        /// </summary>
        private MainThreadDrawingRepository Create()
        {
            var factory = Substitute.For<IDrawingFactory>();
            factory.Create(Arg.Any<DrawingMemento>(), Arg.Any<string>())
                .Returns(c => new MainThreadFibonacciRetracement((FibonacciRetracementMemento)c.Arg<DrawingMemento>(), c.ArgAt<string>(1)));
            factory.CreatePrototype(Arg.Any<string>(), Arg.Any<DrawingType>())
                .Returns(c => new MainThreadFibonacciRetracementPrototype(c.Arg<string>(), System.Guid.NewGuid().ToString(), new IFibonacciLevel[0]));
            var mementoFactory = Substitute.For<IDrawingMementoFactory>();
            mementoFactory.Create(DrawingType.FibonacciRetracement).Returns(_ => new FibonacciRetracementMemento());
            _copyService.CopySettingsAndPoints(Arg.Any<IMainThreadDrawing>()).Returns(_ => new FibonacciRetracementMemento { SymbolName = "EURUSD" });
            return new MainThreadDrawingRepository(_memento, factory, mementoFactory, _copyService, _placementMode, _saveService,
                new JointRepositoryItemsCollectionFactory());
        }

        [Fact]
        public void ToolbarPlacementAddsASavedDrawingAndChartPlacementAPrototype()
        {
            var repository = Create();
            // The placement mode depends only on the boolean argument: false means the toolbar
            // button and true means a tap on the chart.
            _placementMode.GetPlacementMode(false).Returns(DrawingPlacementMode.ToolBarButton);
            _placementMode.GetPlacementMode(true).Returns(DrawingPlacementMode.TapOnChart);

            // Placement from the toolbar must save a memento at once and request exactly one save.
            repository.AddDrawing("EURUSD", DrawingType.FibonacciRetracement, false);
            Assert.Equal("EURUSD", Assert.Single(_memento.Drawings).SymbolName);
            _saveService.Received(1).RequestSettingsSave();

            // Two chart placements must leave only one prototype next to the saved drawing, so the
            // second prototype replaces the first. The memento still holds only the toolbar
            // drawing, which shows that prototypes are not saved.
            repository.AddDrawing("EURUSD", DrawingType.FibonacciRetracement, true);
            repository.AddDrawing("GBPUSD", DrawingType.FibonacciRetracement, true);
            Assert.Equal(2, repository.Items.Count);
            Assert.Single(repository.Items.OfType<IMainThreadDrawingPrototype>());
            Assert.Single(_memento.Drawings);
        }

        [Fact]
        public void PrototypeBecomesASelectedSavedDrawingAndRemovalDropsItsMemento()
        {
            var repository = Create();
            _placementMode.GetPlacementMode(true).Returns(DrawingPlacementMode.TapOnChart);
            repository.AddDrawing("EURUSD", DrawingType.FibonacciRetracement, true);
            var prototype = repository.Items.Single();

            // Turning the prototype into a drawing must replace it in Items with a drawing that is
            // not a prototype. The new drawing is selected with the Frame shape, and its memento
            // is added.
            repository.CreateDrawingFromPrototype(prototype.InstanceId);
            var drawing = Assert.Single(repository.Items);
            Assert.IsNotType<MainThreadFibonacciRetracementPrototype>(drawing);
            Assert.Equal(new SelectedFibonacciRetracement(BeamSelectedShape.Frame), drawing.SelectedShape);
            Assert.Single(_memento.Drawings);

            // Removal must empty both Items and the memento. Two save requests in all are expected
            // across the promotion and the removal.
            repository.Remove(drawing);
            Assert.Empty(repository.Items);
            Assert.Empty(_memento.Drawings);
            _saveService.Received(2).RequestSettingsSave();
        }

        [Fact]
        public void RestoredDrawingsAskForASaveWhenTheirSettingsChange()
        {
            // The memento is filled before Create, so the repository builds its items from the
            // saved drawings when it is constructed, and restoring them must not request a save.
            _memento.Drawings.Add(new FibonacciRetracementMemento { SymbolName = "EURUSD" });
            var repository = Create();
            var drawing = (IMainThreadFibonacciRetracement)Assert.Single(repository.Items);
            _saveService.DidNotReceive().RequestSettingsSave();

            // Two separate settings changes must request two saves. The line width has to be
            // written through to the saved memento.
            drawing.Levels[1].IsDisplayed = true;
            drawing.LineWidth = 3;
            _saveService.Received(2).RequestSettingsSave();
            Assert.Equal(3, _memento.Drawings[0].LineWidth);
        }

        [Fact]
        public void FibonacciMementoStartsWithTheDefaultLevelsAndRotationIsSaved()
        {
            // A new memento has 18 levels, and only 0, 0.382, 0.5, 0.618 and 1 are displayed.
            var memento = new FibonacciRetracementMemento();
            Assert.Equal(18, memento.Levels.Length);
            Assert.Equal(new[] { 0, 0.382, 0.5, 0.618, 1 }, memento.Levels.Where(l => l.IsDisplayed).Select(l => l.Percentage));

            memento.StartPoint.Price = 1.1;
            memento.EndPoint.Price = 1.2;
            // Rotating clockwise is expected to swap the prices of the start and end points in the
            // memento, from 1.1 and 1.2 to 1.2 and 1.1.
            var retracement = new MainThreadFibonacciRetracement(memento, null);
            retracement.Rotate(RotationDirection.Clockwise);
            Assert.Equal(1.2, memento.StartPoint.Price);
            Assert.Equal(1.1, memento.EndPoint.Price);
        }
    }
}

/*
 * Checks drawing prototypes and mementos with the real DrawingFactory, CopyDrawingSettingsService
 * and DrawingMementoFactory. The first test copies a prototype into mementos and then builds a
 * drawing over one of them. The second test saves two mementos through
 * ChartPersistencePeriodicSaveService and loads them back into an empty AllDrawingsMemento. It
 * uses a temporary folder that the service finds through a faked IComponentContext.
 */
using System;
using System.IO;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Persistence.Drawings;
using Core.Container;
using NSubstitute;
using Xunit;
using Color = Core.Framework.Extension.System.Color;

namespace CommonDomain.Tests
{
    public class DrawingPersistenceTests
    {
        [Fact]
        public void PrototypesCopyIntoSavedDrawingsWithTheirPoints()
        {
            var factory = new DrawingFactory();
            var copy = new CopyDrawingSettingsService(new DrawingMementoFactory());
            // A Ray prototype is expected to implement IMainThreadBeam, which gives access to its
            // points and line width.
            var prototype = (IMainThreadBeam)factory.CreatePrototype("EURUSD", DrawingType.Ray);
            prototype.StartPoint.Price = 1.1;
            prototype.LineWidth = 4;

            // CopySettingsAndPoints keeps the start price 1.1, while CopySettings leaves the start
            // price null but still carries the line width 4. Each copy is expected to get its own
            // InstanceId.
            var withPoints = (BeamMemento)copy.CopySettingsAndPoints(prototype);
            var settingsOnly = (BeamMemento)copy.CopySettings(prototype);
            Assert.Equal(DrawingType.Ray, withPoints.Type);
            Assert.Equal(1.1, withPoints.StartPoint.Price);
            Assert.Null(settingsOnly.StartPoint.Price);
            Assert.Equal(4, settingsOnly.LineWidth);
            Assert.NotEqual(withPoints.InstanceId, settingsOnly.InstanceId);

            // The drawing works on the memento it was given. Setting its end price to 1.3 is
            // expected to show up in withPoints, and the second argument becomes
            // OriginalDrawingId.
            var drawing = (IMainThreadBeam)factory.Create(withPoints, "original");
            Assert.Equal(DrawingType.Ray, drawing.DrawingType);
            drawing.EndPoint.Price = 1.3;
            Assert.Equal(1.3, withPoints.EndPoint.Price);
            Assert.Equal("original", drawing.OriginalDrawingId);
        }

        [Fact]
        public void SavedDrawingsAreLoadedBack()
        {
            // A new GUID folder per run keeps runs apart. The folder is deleted before the
            // assertions, so it is removed even when one of them fails.
            var folder = Path.Combine(Path.GetTempPath(), "miriNexTests", Guid.NewGuid().ToString());
            var paths = Substitute.For<Common.Domain.Application.IApplicationSettingsFolderPathService>();
            paths.GetSettingsDirectory().Returns(folder);
            var context = Substitute.For<IComponentContext>();
            // The stub writes the path service into the out argument, c[0], and returns true. This
            // is how the save service finds the folder through the context.
            context.TryResolve(out Arg.Any<Common.Domain.Application.IApplicationSettingsFolderPathService>())
                .Returns(c => { c[0] = paths; return true; });
            var memento = new AllDrawingsMemento();
            memento.Drawings.Add(new HorizontalLineMemento { SymbolName = "EURUSD", Price = 1.2, Color = Color.FromArgb(255, 1, 2, 3) });
            var fibonacci = new FibonacciRetracementMemento { ShowPrices = false };
            fibonacci.Levels[1].IsDisplayed = true;
            memento.Drawings.Add(fibonacci);
            // Save writes the two mementos under the folder that GetSettingsDirectory returns.
            new ChartPersistencePeriodicSaveService(memento, new DrawingMementoFactory(), context).Save();

            var loaded = new AllDrawingsMemento();
            // No load method is called. Building a second service over the empty memento, with the
            // same context, is expected to fill it from the saved file.
            new ChartPersistencePeriodicSaveService(loaded, new DrawingMementoFactory(), context);
            Directory.Delete(folder, true);

            var line = Assert.IsType<HorizontalLineMemento>(loaded.Drawings[0]);
            Assert.Equal(1.2, line.Price);
            Assert.Equal(Color.FromArgb(255, 1, 2, 3), line.Color);
            var loadedFibonacci = Assert.IsType<FibonacciRetracementMemento>(loaded.Drawings[1]);
            Assert.False(loadedFibonacci.ShowPrices);
            Assert.True(loadedFibonacci.Levels[1].IsDisplayed);
            // The saved drawing keeps its InstanceId, and the loaded line keeps its price, its
            // ARGB colour and its order in the list.
            Assert.Equal(memento.Drawings[0].InstanceId, line.InstanceId);
        }
    }
}

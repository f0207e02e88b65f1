using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Xunit;

namespace Core.Tests.Performance
{
    public class PerformanceMeasurerTests
    {
        [Fact]
        public async Task MeasuresStartedInsideAnOpenMeasureBecomeItsChildren()
        {
            var measurer = new PerformanceMeasurer();

            using (measurer.Measure("Startup", PerformanceEventLevel.Medium, PerformanceEventKind.Default))
            {
                using (measurer.Measure("Container", PerformanceEventLevel.Normal, PerformanceEventKind.Default))
                {
                    await Task.Yield();
                    measurer.Measure("Modules", PerformanceEventLevel.Normal, PerformanceEventKind.Default).Dispose();
                }

                measurer.Measure("Setup", PerformanceEventLevel.Normal, PerformanceEventKind.Default).Dispose();
            }

            measurer.Measure("FirstScreen", PerformanceEventLevel.Normal, PerformanceEventKind.Default).Dispose();

            Assert.Collection(measurer.Measures,
                startup =>
                {
                    Assert.Equal("Startup", startup.Name);
                    Assert.True(startup.IsCompleted);
                    Assert.Collection(startup.Children,
                        container =>
                        {
                            Assert.Equal("Container", container.Name);
                            Assert.Equal("Modules", Assert.Single(container.Children).Name);
                            Assert.True(container.Duration <= startup.Duration);
                        },
                        setup => Assert.Equal("Setup", setup.Name));
                },
                first => Assert.Equal("FirstScreen", first.Name));
        }

        [Fact]
        public void DummyMeasurerKeepsNothing()
        {
            var measurer = new DummyPerformanceMeasurer();

            measurer.Measure("Startup", PerformanceEventLevel.Normal, PerformanceEventKind.Default).Dispose();

            Assert.Empty(measurer.Measures);
        }
    }
}

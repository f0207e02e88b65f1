/*
 * Builds measure rows wired to this navigator and opens a details page for a measure on request.
 * The page gets a fresh row and the navigator itself, so its inner rows open details pages in
 * turn.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// Makes measure rows whose details button opens <see cref="PerformanceMeasureDetailsViewModel"/>.
    /// </summary>
    [Export(typeof(PerformanceMeasureNavigator), InstanceKind.SingleInstance)]
    public sealed class PerformanceMeasureNavigator
    {
        private readonly INavigationService _navigationService;

        public PerformanceMeasureNavigator(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public PerformanceMeasureViewModel CreateRow(PerformanceMeasure measure)
        {
            return new PerformanceMeasureViewModel(measure, ShowDetails);
        }

        private void ShowDetails(PerformanceMeasure measure)
        {
            // Builds a new row for the page rather than reusing the tapped one.
            _navigationService.Navigate(() => new PerformanceMeasureDetailsViewModel(CreateRow(measure), this));
        }
    }
}

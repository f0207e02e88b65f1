/*
 * Implements IOpenedFromFullScreenChartScreensService with no members of its own.
 */
namespace Mobile.ViewModels.Services.Navigation.Builder
{
    public class DummyOpenedFromFullScreenChartScreensService : IOpenedFromFullScreenChartScreensService
    {
    }
}

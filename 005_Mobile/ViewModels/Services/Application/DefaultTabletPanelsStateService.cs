/*
 * Implements ITabletPanelsStateService with no members of its own, so it adds no behavior.
 */
namespace Mobile.ViewModels.Services.Application
{
    public class DefaultTabletPanelsStateService : ITabletPanelsStateService
    {
    }
}

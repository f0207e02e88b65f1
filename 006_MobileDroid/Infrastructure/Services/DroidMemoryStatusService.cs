/*
 * Android class for IMemoryStatusService with no members of its own.
 */
using Mobile.ViewModels.Services.Application;

namespace Mobile.Droid.Infrastructure.Services
{
    public class DroidMemoryStatusService : IMemoryStatusService
    {
    }
}

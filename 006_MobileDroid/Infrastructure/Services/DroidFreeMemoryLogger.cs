/*
 * Android class for IFreeMemoryLogger with no members of its own.
 */
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.Infrastructure.Services
{
    public class DroidFreeMemoryLogger : IFreeMemoryLogger
    {
    }
}

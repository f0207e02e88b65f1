
/*
 * Android class for ILongOperationLogger with no members of its own.
 */
namespace Mobile.Droid.Infrastructure.Instrumentation
{
    public class LongOperationLogger : ILongOperationLogger
    {
    }
}

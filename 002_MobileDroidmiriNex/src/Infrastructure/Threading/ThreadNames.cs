/*
 * Holds the main thread's name as one shared string constant.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Threading;

public static class ThreadNames
{
    public const string MainThread = "Main Thread";
}

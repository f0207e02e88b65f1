// Stand-in for MvvmCross: log levels.
namespace MvvmCross.Logging
{
    public enum MvxLogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }
}

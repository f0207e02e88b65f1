/*
 * Supplies the Android logger-creation strategy, so every logger created through it is a
 * DroidConsoleLogger.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Instrumentation;

namespace Mobile.Droid.miriNex.Logs
{
    public class DroidDummyLoggerStrategyFactory : IMobileDummyLoggerStrategyFactory
    {
        public ILoggerCreationStrategy Create()
        {
            return new DroidDummyLoggerCreationStrategy();
        }
    }
}

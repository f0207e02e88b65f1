/*
 * Reports whether a debugger is attached to the process, as read from System.Diagnostics.Debugger.
 */
using System.Diagnostics;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;

namespace Mobile.Droid.Infrastructure.Services
{
    public class DroidApplicationDebugStateProvider : IApplicationDebugStateProvider
    {
        public bool IsDebuggerAttached => Debugger.IsAttached;
    }
}

/*
 * Instrumentation settings: product name with version, a test tools switch and a cap on the
 * in-memory log size.
 */
using Common.Domain.Application.Events.Simple;

namespace Common.Domain.Application
{
    public interface IInstrumentationConfigurationService
    {
        string SimplifiedProductNameWithVersion { get; }

        bool ShowTestTools { get; }
        int MemoryLogMaxMessages { get; }
    }
}

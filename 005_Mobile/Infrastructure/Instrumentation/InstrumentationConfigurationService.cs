/*
 * Exposes the logging-related build settings. Every property reads the build configuration on each
 * access and caches nothing.
 */
using Common.Domain.Application;
using Common.Domain.Application.Configuration;

namespace Mobile.Infrastructure.Instrumentation
{
    /// <summary>
    /// The logging settings of the build.
    /// </summary>
    public class InstrumentationConfigurationService : IInstrumentationConfigurationService
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public InstrumentationConfigurationService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>
        /// The simplified product name and the version, joined by one space.
        /// </summary>
        public string SimplifiedProductNameWithVersion => $"{_buildConfiguration.OriginalImmutableSimplifiedName} {_buildConfiguration.Version}";

        public bool ShowTestTools => _buildConfiguration.ShowTestTools;

        /// <summary>
        /// Caps the number of events CBraltarService keeps in memory.
        /// </summary>
        public int MemoryLogMaxMessages => _buildConfiguration.MemoryLogMaxMessages;
    }
}

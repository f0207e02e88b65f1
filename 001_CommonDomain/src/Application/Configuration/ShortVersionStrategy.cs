/*
 * Trims a dotted version string to its first three parts, logging the input and, when trimming
 * happens, the result.
 */
using Core.Container.Application.PluginHost;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Application.Configuration
{
	[Implementation]
	public class ShortVersionStrategy : IShortVersionStrategy
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ShortVersionStrategy));

		public string GetShortVersion(string version)
		{
			_logger.Info($"{nameof(GetShortVersion)}: before {nameof(GetShortVersion)} {version}");

			// A null version returns null right after the first log line, with no second log.
			if (version is null)
			{
				return null;
			}

			string[] versionParts = version.Split('.');

			// Fewer than three parts are returned unchanged without the second log: "1.2" gives
			// "1.2", and an empty string splits into one part and comes back empty.
			if (versionParts.Length < 3)
			{
				return version;
			}

			string versionPart = versionParts[0];
			string minorVersionPart = versionParts[1];

			string shortVersion = $"{versionPart}.{minorVersionPart}.{versionParts[2]}";
			
			_logger.Info($"{nameof(GetShortVersion)}: after {nameof(GetShortVersion)} {shortVersion}");
			
			return shortVersion;
		}
	}
}

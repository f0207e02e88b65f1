/*
 * Turns an environment type into localized, capitalized or lowercase text. Each method tests only
 * for Demo, so every other value, not just Live, is reported as live.
 */
using Mobile.LocalizedStrings;

namespace Common.Domain.Account
{
	public static class EnvironmentTypeExtensions
	{
		public static string ToLocalizedString(this EnvironmentType environmentType)
		{
			if (environmentType != EnvironmentType.Demo)
			{
				return MobileStrings.Live;
			}
			return MobileStrings.Demo;
		}

		public static string ToNonLocalizedString(this EnvironmentType environmentType)
		{
			if (environmentType != EnvironmentType.Demo)
			{
				return "Live";
			}
			return "Demo";
		}

		public static string ToLowercaseNotLocalizedString(this EnvironmentType environmentType)
		{
			if (environmentType != EnvironmentType.Demo)
			{
				return "live";
			}
			return "demo";
		}
	}
}

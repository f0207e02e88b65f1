namespace Common.Domain.Application.Configuration
{
	/// <summary>
	/// The identity service's name as the Android screens show it ("Create a … account").
	/// </summary>
	public static class DroidBuildConfigurationExtensions
	{
		extension(IDroidBuildConfiguration buildConfiguration)
		{
			public string MiriNexIdName => buildConfiguration.CTraderIdName;
		}
	}
}

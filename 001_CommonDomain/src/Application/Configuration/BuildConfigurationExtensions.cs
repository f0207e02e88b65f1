/*
 * Selects how registration attributes are handled: slow reflection when IBuildConfiguration
 * reports a local build, and generated code otherwise.
 */
using Core.Framework.Extension.Application.Mappings.Registration;

namespace Common.Domain.Application.Configuration
{
	public static class BuildConfigurationExtensions
	{
		public static AttributeHandlingMode RegistrationAttributeHandlingMode
			(this IBuildConfiguration buildConfiguration)
			=> buildConfiguration.IsLocalBuild
				? AttributeHandlingMode.UseSlowReflection
				: AttributeHandlingMode.UseGeneratedCode;
	}
}

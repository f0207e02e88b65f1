/*
 * Throws when registration attributes are set to be ignored but a type in any of four assemblies
 * still carries ExportAttribute; in every other mode it returns at once.
 */
using System;
using System.Linq;
using Common.Domain.Application.Configuration;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.Container
{
    public static class DroidExportAttributesAssertionService
    {
        public static void AssertIfNeeded()
        {
            if (DroidBuildConfiguration.Instance.RegistrationAttributeHandlingMode() != AttributeHandlingMode.Ignore)
            {
                return;
            }

            // Each AssemblyModule type stands for its whole assembly, and all types in that
            // assembly are scanned for the attribute.
            var exportedTypes = new[]
                                {
                                    typeof(AssemblyModule),
                                    typeof(Mobile.Droid.Infrastructure.AssemblyModule),
                                    typeof(Mobile.Droid.ViewModels.AssemblyModule),
                                    typeof(Mobile.Views.AssemblyModule)
                                }.SelectMany(t => t.Assembly.GetTypes())
                                 .Where(t => t.HasAttribute<ExportAttribute>())
                                 .ToArray();

            if (exportedTypes.Any())
            {
                // Only the first offending type is named in the message, even when several are
                // found.
                throw new NotSupportedException($"ExportAttribute is used for {exportedTypes[0].Name}. ExportAttributes cannot be used in platform-specific projects and Mobile.Views");
            }
        }
    }
}

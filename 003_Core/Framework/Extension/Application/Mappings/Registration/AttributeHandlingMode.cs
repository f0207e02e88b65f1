namespace Core.Framework.Extension.Application.Mappings.Registration
{
    /// <summary>
    /// How a container builder finds the classes marked with registration attributes such as
    /// <c>[Export]</c>.
    /// </summary>
    public enum AttributeHandlingMode
    {
        /// <summary>Registrations come from generated module code; here that means the module assembly's attributes are read once.</summary>
        UseGeneratedCode,

        /// <summary>The module assembly's attributes are read by reflection.</summary>
        UseSlowReflection,

        /// <summary>Attributes are not read; only explicit registrations count.</summary>
        Ignore
    }
}

/*
 * Chooses how attributes are handled: by reflection, by generated code, or not at all.
 */
namespace Common.Domain.Application.Configuration
{
    public enum AttributeHandlingMode
    {
        UseSlowReflection,
        UseGeneratedCode,
        Ignore
    }
}

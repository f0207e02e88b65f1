/*
 * Two attribution systems; IBuildConfiguration.AttributionSystem holds one of these, or null.
 */
namespace Common.Domain.Application.Configuration
{
    public enum AttributionSystem
    {
        AppsFlyer,
        Branch
    }
}

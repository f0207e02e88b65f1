/*
 * Adds an app store id and a platform URL to IBuildConfiguration.
 */
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Application.Configuration
{
    public interface ITouchBuildConfiguration : IBuildConfiguration, IShowDevelopmentFeatures
    {
        string AppStoreAppId { get; }
        string CTraderIosUrl { get; }
    }
}

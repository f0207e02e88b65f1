// Stand-in for Facebook's LoggingBehavior.
namespace Xamarin.Facebook
{
    /// <summary>
    /// Facebook's enum also has GraphApiDebugWarning and GraphApiDebugInfo.
    /// </summary>
    public enum LoggingBehavior
    {
        Requests,
        IncludeAccessTokens,
        IncludeRawResponses,
        Cache,
        AppEvents,
        DeveloperErrors
    }
}

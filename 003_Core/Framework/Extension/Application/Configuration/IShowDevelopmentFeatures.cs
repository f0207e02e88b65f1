namespace Core.Framework.Extension.Application.Configuration
{
    public interface IShowDevelopmentFeatures
    {
        bool ShowDevelopmentFeatures { get; }

        /// <summary>Whether the test tools (performance, memory, logs) are offered.</summary>
        bool ShowTestTools { get; }
    }
}

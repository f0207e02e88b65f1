namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// Images shipped with the app, by name.
    /// </summary>
    public interface IImageFromCommonResourcesProvider
    {
    }
}

namespace Mobile.Droid.Infrastructure.Services.FileProvider
{
    /// <summary>
    /// Content URIs for the app's own files, to share them with other apps.
    /// </summary>
    public interface IFileProviderWrapper
    {
    }
}

namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Where the app keeps its data files.
    /// </summary>
    public interface IAppDataDirectoryProvider
    {
    }
}

namespace Mobile.Infrastructure.FileManagement
{
    /// <summary>
    /// Files of the app on the device.
    /// </summary>
    public interface IFileService
    {
    }
}

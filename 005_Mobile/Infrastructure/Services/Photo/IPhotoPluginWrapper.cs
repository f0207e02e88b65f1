namespace Mobile.Infrastructure.Services.Photo
{
    /// <summary>
    /// The platform's camera and photo gallery, for chat attachments.
    /// </summary>
    public interface IPhotoPluginWrapper
    {
    }
}

namespace Mobile.Droid.Infrastructure.Services.File
{
    /// <summary>
    /// A file another app shared with this one, read through its content URI.
    /// </summary>
    public interface ISharedFileAdapter
    {
    }
}

/*
 * Declares FileProviderWrapper as an IFileProviderWrapper; its body declares no members.
 */
using Mobile.Droid.Infrastructure.Services.FileProvider;

namespace Mobile.Droid.miriNex.Services.FileProvider
{
    public class FileProviderWrapper : IFileProviderWrapper
    {
    }
}

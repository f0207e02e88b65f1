/*
 * Android class for IFileService with no members of its own.
 */
using Mobile.Infrastructure.FileManagement;

namespace Mobile.Droid.Infrastructure.Services
{
    public class DroidFileService : IFileService
    {
    }
}

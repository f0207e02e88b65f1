/*
 * Android class for ISharedFileAdapter with no members of its own.
 */
namespace Mobile.Droid.Infrastructure.Services.File
{
    public class DroidSharedFileAdapter : ISharedFileAdapter
    {
    }
}

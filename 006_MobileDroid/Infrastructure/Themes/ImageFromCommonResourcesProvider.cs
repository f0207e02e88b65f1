/*
 * Android implementation of IImageFromCommonResourcesProvider; this class body declares no
 * members.
 */
using Mobile.Infrastructure.Services;

namespace Mobile.Droid.Infrastructure.Themes
{
    public class ImageFromCommonResourcesProvider : IImageFromCommonResourcesProvider
    {
    }
}

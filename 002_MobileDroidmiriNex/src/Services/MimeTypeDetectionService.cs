namespace Mobile.Droid.miriNex.Services;

using System.IO;
using Android.App;
using Android.Net;
using Android.Webkit;

/// <summary>
/// Mime types by file extension through the platform's MimeTypeMap, and by content URI through
/// the content resolver (falling back to the URI's extension).
/// </summary>
public class MimeTypeDetectionService : IMimeTypeDetectionService
{
    public string GetMimeTypeFromFileName(string fileName)
    {
        var extension = Path.GetExtension(fileName)?.TrimStart('.').ToLowerInvariant();
        return string.IsNullOrEmpty(extension) ? null : MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);
    }

    public string GetExtensionFromMimeType(string mimeType)
    {
        return MimeTypeMap.Singleton.GetExtensionFromMimeType(mimeType);
    }

    public string GetMimeTypeFromUri(Uri uri)
    {
        var mimeType = Application.Context.ContentResolver.GetType(uri);
        return string.IsNullOrEmpty(mimeType) ? GetMimeTypeFromFileName(uri.LastPathSegment) : mimeType;
    }
}

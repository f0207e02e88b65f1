/*
 * Converts between file names, URIs, file extensions and MIME types on Android.
 */
namespace Mobile.Droid.miriNex.Services;

using Android.Net;

public interface IMimeTypeDetectionService
{
    string GetMimeTypeFromFileName(string fileName);
    string GetExtensionFromMimeType(string mimeType);
    string GetMimeTypeFromUri(Uri uri);
}

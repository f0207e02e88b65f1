/*
 * Writes the bitmap as a PNG to a fixed cache file, exposes it through the app's file provider and
 * starts a send chooser from the application context. Every share uses the same file name, so each
 * call overwrites the previous image.
 */
namespace Mobile.Droid.miriNex.Services.Sharing;

using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Xamarin.Essentials;

/// <summary>
/// Saves the image as a PNG in the cache folder and offers it to the apps that take images.
/// </summary>
public class DroidImageSharingService : IDroidImageSharingService
{
    private const string FileName = "shared_image.png";

    public Task ShareImage(Bitmap imageToShare)
    {
        var context = Platform.AppContext;
        var file = new Java.IO.File(context.CacheDir, FileName);
        // The stream is closed before the URI is handed out, so the receiving app reads a complete
        // file.
        using (var stream = System.IO.File.Create(file.AbsolutePath))
        {
            imageToShare.Compress(Bitmap.CompressFormat.Png, 100, stream);
        }

        var uri = AndroidX.Core.Content.FileProvider.GetUriForFile(context, context.PackageName + ".fileprovider", file);
        var intent = new Intent(Intent.ActionSend);
        intent.SetType("image/png");
        intent.PutExtra(Intent.ExtraStream, uri);
        // Lets the receiving app read the content URI without needing storage access of its own.
        intent.AddFlags(ActivityFlags.GrantReadUriPermission);
        var chooserIntent = Intent.CreateChooser(intent, string.Empty);
        chooserIntent.AddFlags(ActivityFlags.NewTask);
        context.StartActivity(chooserIntent);
        return Task.CompletedTask;
    }
}

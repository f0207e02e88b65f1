/*
 * Shares an Android Bitmap and returns a task that callers can await.
 */
namespace Mobile.Droid.miriNex.Services.Sharing;

using System.Threading.Tasks;
using Android.Graphics;

public interface IDroidImageSharingService
{
    Task ShareImage(Bitmap imageToShare);
}

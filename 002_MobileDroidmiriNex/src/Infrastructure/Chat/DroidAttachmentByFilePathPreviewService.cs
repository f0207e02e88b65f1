/*
 * Hands a local file to Android's view action through a chooser. The path becomes a file URI, the
 * MIME type comes from the file name, and the chooser starts from the application context as a new
 * task. Nothing is awaited, and the returned task is already complete.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Common.Domain.Chat.Attachments;
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    /// <summary>
    /// Opens a stored attachment file by its path in whatever external app the user picks.
    /// </summary>
    public class DroidAttachmentByFilePathPreviewService : IAttachmentPreviewService
    {
        private readonly Services.IMimeTypeDetectionService _mimeTypeDetectionService;

        public DroidAttachmentByFilePathPreviewService(Services.IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
        }

        public Task PreviewAsync(string uri)
        {
            var fileUri = Uri.FromFile(new Java.IO.File(uri));
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(fileUri, _mimeTypeDetectionService.GetMimeTypeFromFileName(uri));
            var chooserIntent = Intent.CreateChooser(intent, string.Empty);
            if (chooserIntent != null)
            {
                // A start from the application context rather than from an activity needs the
                // new-task flag.
                chooserIntent.SetFlags(ActivityFlags.NewTask);
                Platform.AppContext.StartActivity(chooserIntent);
            }

            return Task.CompletedTask;
        }
    }
}

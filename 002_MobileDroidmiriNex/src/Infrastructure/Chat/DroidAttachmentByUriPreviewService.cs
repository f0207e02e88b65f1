/*
 * Opens an attachment URI for viewing by wrapping a view intent in a system chooser and starting
 * it from the application context. The MIME type comes from the detection service. The returned
 * task is already complete once the chooser has been started.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Common.Domain.Chat.Attachments;
using Xamarin.Essentials;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidAttachmentByUriPreviewService : IAttachmentPreviewService
    {
        private readonly Services.IMimeTypeDetectionService _mimeTypeDetectionService;

        public DroidAttachmentByUriPreviewService(Services.IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
        }

        public Task PreviewAsync(string uri)
        {
            var contentUri = Uri.Parse(uri);
            var intent = CreateIntent(contentUri);
            var chooserIntent = CreateChooserIntent(intent);
            StartActivity(chooserIntent);
            return Task.CompletedTask;
        }

        private Intent CreateIntent(Uri uri)
        {
            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(uri, _mimeTypeDetectionService.GetMimeTypeFromUri(uri));
            // Grants the chosen viewer read access to the content URI; without it, the receiving
            // app could not open the content.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);
            return intent;
        }

        private static Intent CreateChooserIntent(Intent intent)
        {
            var chooserIntent = Intent.CreateChooser(intent, string.Empty);
            if (chooserIntent is null)
            {
                return null;
            }
            // These flags go on the chooser intent, not the inner view intent; NewTask is required
            // when starting from the application context.
            const ActivityFlags flags = ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.LaunchAdjacent;
            chooserIntent.AddFlags(flags);
            return chooserIntent;
        }

        private static void StartActivity(Intent chooserIntent)
        {
            Platform.AppContext.StartActivity(chooserIntent);
        }
    }
}

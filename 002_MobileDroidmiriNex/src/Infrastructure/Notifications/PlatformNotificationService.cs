/*
 * Builds and posts a local Android notification from an IPlatformNotification. Each call gets a
 * new id from the id generator and a channel id from the channel provider, which registers the
 * channel on first use. Tap targets become one-shot PendingIntents that relaunch the app with the
 * link as intent data. An optional image is downloaded and decoded before the custom collapsed and
 * expanded RemoteViews layouts are filled. Any failure along the way is logged rather than thrown.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using Common.Connection.Http;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Notifications;
using Xamarin.Essentials;
using Application = Android.App.Application;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
    public class PlatformNotificationService : IPlatformNotificationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PlatformNotificationService));
        private readonly IDownloadService _downloadService;
        private readonly INotificationsDefaultChannelProvider _notificationsDefaultChannelProvider;
        private readonly INotificationIdGenerator _notificationIdGenerator;

        public PlatformNotificationService(
            INotificationsDefaultChannelProvider notificationsDefaultChannelProvider,
            INotificationIdGenerator notificationIdGenerator,
            IDownloadService downloadService)
        {
            _notificationsDefaultChannelProvider = notificationsDefaultChannelProvider;
            _notificationIdGenerator = notificationIdGenerator;
            _downloadService = downloadService;
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it or catch its exceptions. For
        /// that reason the whole body, including the image download, sits inside one try block.
        /// </summary>
        public async void Show(IPlatformNotification notification)
        {
            try
            {
                _logger.Info($"Show {notification}");

                var context = Application.Context;

                // The same id is used to post the notification and is also written into every
                // PendingIntent's action and extras. This lets the launched activity tell which
                // notification was tapped.
                var notificationId = _notificationIdGenerator.GenerateNotificationId();

                var defaultPendingIntent = CreateIntent(context, Uri.Parse(notification.DefaultLink), notificationId);
                var channelId = _notificationsDefaultChannelProvider.GetChannelId();
                var notificationIconId = GetNotificationIconId();

                // Priority, vibration and sound set on this builder take effect only below Android
                // 8.0. On newer devices the channel's settings decide them.
                var builder = new NotificationCompat.Builder(context, channelId)
                    .SetAutoCancel(true)
                    .SetContentIntent(defaultPendingIntent)
                    .SetContentTitle(notification.Title)
                    .SetContentText(notification.Body)
                    .SetVisibility(NotificationCompat.VisibilityPublic)
                    .SetSmallIcon(notificationIconId)
                    .SetColor(Resource.Color.NotificationIconColor.ColorFromResourceId())
                    .SetPriority(NotificationCompat.PriorityMax)
                    .SetWhen(0);

                // Action buttons reuse the small icon and the notification id. The second action
                // is checked independently of the first, so it can appear on its own.
                if (notification.FirstActionTitle.HasChars())
                {
                    var firstActionPendingIntent = CreateIntent(context, Uri.Parse(notification.FirstActionLink), notificationId);
                    builder.AddAction(notificationIconId, notification.FirstActionTitle, firstActionPendingIntent);
                }

                if (notification.SecondActionTitle.HasChars())
                {
                    var secondActionPendingIntent = CreateIntent(context, Uri.Parse(notification.SecondActionLink), notificationId);
                    builder.AddAction(notificationIconId, notification.SecondActionTitle, secondActionPendingIntent);
                }

                if (notification.IsVibrationRequired)
                {
                    // Android reads this pattern as alternating off and on durations in
                    // milliseconds: wait 500 ms, then vibrate for 500 ms.
                    builder.SetVibrate(new long[] { 500, 500 });
                }

                if (notification.IsSoundRequired)
                {
                    builder.SetSound(Settings.System.DefaultNotificationUri);
                }

                // The bitmap is null when there is no image URL, the download returns nothing, or
                // decoding fails. In that case the layouts hide their image views. The bitmap is
                // disposed after the notification has been posted.
                using (var bitmap = await PrepareNotificationImage(notification))
                {
                    // The custom layouts replace the standard presentation. The title and body set
                    // on the builder above still serve as the notification's plain content.
                    SetCustomImageNotificationStyle(builder, notification.Title, notification.Subtitle, notification.Body, bitmap);

                    var notificationProperties = builder.Build();

                    NotificationManagerCompat.From(Application.Context).Notify(notificationId, notificationProperties);
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, $"Warning: could not show a local notification {notification}.");
                _logger.Info("For QA: Please, re-open this task: https://issues.example/issue/CTXM-4576");
            }
        }

        /// <summary>
        /// The icon is looked up by name at run time. The compiled resource constant is used only
        /// when Resources is null. If the name is not found, GetIdentifier returns 0 and that value
        /// is used as is.
        /// </summary>
        private static int GetNotificationIconId()
        {
            return Application.Context.Resources?.GetIdentifier("ic_notification_white_24dp", "drawable", AppInfo.PackageName) ?? Resource.Drawable.ic_notification_white_24dp;
        }

        /// <summary>
        /// Returns null when there is no image URL or the download yields no bytes. Otherwise the
        /// bytes are decoded with default options, and BitmapFactory also returns null for bytes it
        /// cannot decode.
        /// </summary>
        private async Task<Bitmap?> PrepareNotificationImage(IPlatformNotification notification)
        {
            var imageUrl = notification.ImageUrl;
            if (imageUrl == null)
            {
                return null;
            }

            // No cancellation is passed, so the notification is not posted until this download
            // finishes.
            var imageByteArray = await _downloadService.DownloadAsByteArrayAsync(imageUrl, PublicCancellationToken.None);
            if (imageByteArray == null)
            {
                return null;
            }

            var bitmapOptions = new BitmapFactory.Options();
            using (bitmapOptions)
            {
                return await BitmapFactory.DecodeByteArrayAsync(imageByteArray, 0, imageByteArray.Length, bitmapOptions);
            }
        }

        /// <summary>
        /// Both layouts receive the same content. The decorated style keeps the system header, icon
        /// and actions around the custom views.
        /// </summary>
        private static void SetCustomImageNotificationStyle(NotificationCompat.Builder builder, string title, string? subtitle, string body, Bitmap? bitmap)
        {
            var collapsedNotificationLayout = PrepareCollapsedNotificationLayout(title, subtitle, body, bitmap);
            var expandedNotificationLayout = PrepareExtendedNotificationLayout(title, subtitle, body, bitmap);

            builder.SetStyle(new NotificationCompat.DecoratedCustomViewStyle())
                .SetCustomContentView(collapsedNotificationLayout)
                .SetCustomBigContentView(expandedNotificationLayout);
        }

        /// <summary>
        /// The collapsed and expanded builders differ only in their layout resource and in their
        /// view ids, which carry an _ext suffix. Change them together.
        /// </summary>
        private static RemoteViews PrepareCollapsedNotificationLayout(string title, string? subtitle, string body, Bitmap? bitmap)
        {
            var notificationLayout = new RemoteViews(Application.Context.PackageName, Resource.Layout.notification_collapsed);
            notificationLayout.SetTextViewText(Resource.Id.notification_title, title);
            notificationLayout.SetTextViewText(Resource.Id.notification_text, body);

            PrepareSubtitleTextView(notificationLayout, Resource.Id.notification_subtitle, subtitle);
            PrepareImageView(notificationLayout, Resource.Id.notification_image, bitmap);

            return notificationLayout;
        }

        private static RemoteViews PrepareExtendedNotificationLayout(string title, string? subtitle, string body, Bitmap? bitmap)
        {
            var notificationLayout = new RemoteViews(Application.Context.PackageName, Resource.Layout.notification_extended);
            notificationLayout.SetTextViewText(Resource.Id.notification_title_ext, title);
            notificationLayout.SetTextViewText(Resource.Id.notification_text_ext, body);

            PrepareSubtitleTextView(notificationLayout, Resource.Id.notification_subtitle_ext, subtitle);
            PrepareImageView(notificationLayout, Resource.Id.notification_image_ext, bitmap);

            return notificationLayout;
        }

        /// <summary>
        /// A null subtitle hides the view with Gone, so it takes no layout space. An empty string
        /// still shows the view.
        /// </summary>
        private static void PrepareSubtitleTextView(RemoteViews notificationLayout, int textViewId, string? subtitle)
        {
            if (subtitle == null)
            {
                notificationLayout.SetViewVisibility(textViewId, ViewStates.Gone);
                return;
            }

            notificationLayout.SetTextViewText(textViewId, subtitle);
            notificationLayout.SetViewVisibility(textViewId, ViewStates.Visible);
        }

        /// <summary>
        /// A null bitmap hides the image view with Gone, so it takes no layout space.
        /// </summary>
        private static void PrepareImageView(RemoteViews notificationLayout, int imageViewId, Bitmap? bitmap)
        {
            if (bitmap == null)
            {
                notificationLayout.SetViewVisibility(imageViewId, ViewStates.Gone);
                return;
            }

            notificationLayout.SetImageViewBitmap(imageViewId, bitmap);
            notificationLayout.SetViewVisibility(imageViewId, ViewStates.Visible);
        }

        /// <summary>
        /// Builds an intent that launches the app's launch activity with the link as data.
        /// PendingIntents that differ only in extras count as the same intent, and requestCode is
        /// always 0. Using the notification id as the action keeps each notification's intent
        /// distinct, even when two notifications share a link.
        /// </summary>
        private static PendingIntent? CreateIntent(Context context, Uri uri, int notificationId)
        {
            if (context.PackageName == null)
            {
                return null;
            }

            var intent = Application.Context.PackageManager?
                    .GetLaunchIntentForPackage(context.PackageName)?
                    .SetData(uri)
                    .SetAction(notificationId.ToString())?
                    .PutExtra("notificationId", notificationId);

            // With OneShot, the PendingIntent is cancelled after its first use.
            var pendingIntent = PendingIntent.GetActivity(
                context,
                requestCode: 0,
                intent: intent,
                flags: PendingIntentFlags.OneShot.WithImmutableFlag());

            _logger.Info($"PendingIntent is NULL = {null == pendingIntent}");
            return pendingIntent;
        }
    }
}

/*
 * Builds a SENDTO intent for the address with subject and body extras, checks that some app can
 * handle it, and starts it from the application context.
 */
using System.Threading.Tasks;
using Android.Content;
using Common.Domain.Services.Email;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Opens a new message in the device's mail app (a "mailto:" intent with subject and body).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ISendEmailService))]
    public sealed class DroidSendEmailService : ISendEmailService
    {
        private const string ActionSendTo = "android.intent.action.SENDTO";
        private const string ExtraSubject = "android.intent.extra.SUBJECT";
        private const string ExtraText = "android.intent.extra.TEXT";

        public Task<bool> SendEmailAsync(string to, string subject, string body, IPublicCancellationToken cancellationToken)
        {
            // Cancellation is checked only once, before the intent is built.
            if (cancellationToken.IsCanceled)
            {
                return Task.FromResult(false);
            }

            var intent = new Intent(ActionSendTo, Android.Net.Uri.Parse("mailto:" + to));
            // A null subject or body is sent as an empty string.
            intent.PutExtra(ExtraSubject, subject ?? string.Empty);
            intent.PutExtra(ExtraText, body ?? string.Empty);
            // Android requires the new-task flag to start an activity from the application context
            // rather than from an activity.
            intent.AddFlags(ActivityFlags.NewTask);
            if (intent.ResolveActivityInfo(Android.App.Application.Context.PackageManager, 0) == null)
            {
                // When no app handles the intent, false is returned instead of letting
                // StartActivity throw.
                return Task.FromResult(false);
            }

            Android.App.Application.Context.StartActivity(intent);
            // True means the mail app was opened, not that a message was sent.
            return Task.FromResult(true);
        }
    }
}

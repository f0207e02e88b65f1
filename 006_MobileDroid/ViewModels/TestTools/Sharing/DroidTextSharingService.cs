/*
 * Builds a plain-text send intent with subject and text extras, wraps it in the system chooser
 * titled with the subject, and starts it from the application context.
 */
using Android.App;
using Android.Content;
using Mobile.ViewModels.TestTools.Sharing;

namespace Mobile.Droid.ViewModels.TestTools.Sharing
{
    /// <summary>
    /// Offers text to the apps that take it, through the system chooser.
    /// </summary>
    public sealed class DroidTextSharingService : ITextSharingService
    {
        /// <summary>
        /// These are the standard Android extra keys for shared text and its subject.
        /// </summary>
        private const string ExtraText = "android.intent.extra.TEXT";
        private const string ExtraSubject = "android.intent.extra.SUBJECT";

        public void Share(string subject, string text)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(ExtraSubject, subject);
            intent.PutExtra(ExtraText, text);
            Intent chooser = Intent.CreateChooser(intent, subject);
            // The activity starts from the application context, not an activity, so Android
            // requires the new-task flag.
            chooser.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(chooser);
        }
    }
}

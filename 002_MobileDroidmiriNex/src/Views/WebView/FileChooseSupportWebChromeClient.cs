/*
 * Lets web pages open the system file picker and returns the chosen file to the page.
 * OnShowFileChooser stores the page's callback, registers this object for activity results, and
 * starts a get-content chooser from the main activity with the registration number as request
 * code. OnActivityResult then matches that request code, passes the parsed result or null to the
 * callback, and drops the callback.
 */
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Services.MainActivity;
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Net;

namespace Mobile.Droid.miriNex.Views.WebView
{
    public class FileChooseSupportWebChromeClient : WebChromeClient, IActivityResultsHandler
    {
        private const string AnyFile = "*/*";

        private Android.Webkit.IValueCallback _uploadCallback;
        /// <summary>
        /// Holds the request code from the last registration. While it is null no result can match,
        /// because comparing an int with a null int? is always false.
        /// </summary>
        private int? _activityResultSubscriptionNumber;

        public void OnActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            if (requestCode != _activityResultSubscriptionNumber)
            {
                return;
            }
            if (_uploadCallback == null)
            {
                return;
            }

            Android.Net.Uri[] results = null;

            // The result is parsed only for an OK result whose data has a path. Cancel, a missing
            // intent or a missing path all give null.
            if (intent != null && resultCode == Result.Ok)
            {
                if (intent.Data?.Path != null)
                {
                    results = FileChooserParams.ParseResult((int)resultCode, intent);
                }
            }

            // The stored callback is answered with null when nothing was chosen. The WebView
            // treats null as a cancelled pick.
            _uploadCallback.OnReceiveValue(results);
            // The callback is cleared so a later result with the same code cannot deliver a second
            // value.
            _uploadCallback = null;
        }

        public override bool OnShowFileChooser(Android.Webkit.WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            base.OnShowFileChooser(webView, filePathCallback, fileChooserParams);

            _uploadCallback = filePathCallback;

            var intent = new Intent(Intent.ActionGetContent);
            intent.AddCategory(Intent.CategoryOpenable);
            // The picker uses an openable get-content intent that accepts any MIME type.
            intent.SetType(AnyFile);

            var activity = Resolver.Instance.Resolve<IUIThreadMainActivityProvider>().MainActivity;
            // With no main activity the method returns false, before any result handler is
            // registered.
            if (activity == null)
            {
                return false;
            }

            _activityResultSubscriptionNumber = ActivityResultsService.Instance.RegisterOneTimeHandler(this);

            // The chooser is created with an empty title, and returning true tells the WebView
            // that the result will come back through the stored callback.
            var chooserIntent = Intent.CreateChooser(intent, string.Empty);
            activity.StartActivityForResult(chooserIntent, _activityResultSubscriptionNumber.Value);

            return true;
        }
    }
}

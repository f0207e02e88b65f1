using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    /// <summary>
    /// Opens the system's content picker over the main activity, as the web view's file chooser does, and
    /// answers with the address of the picked file once the activity gets the result.
    /// </summary>
    public class DroidFileChooser : IDroidFileChooser, IActivityResultsHandler
    {
        private const string AnyFile = "*/*";

        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        private TaskCompletionSource<string> _choosing;

        public DroidFileChooser(IUIThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public Task<string> ChooseFileAsync()
        {
            var activity = _mainActivityProvider.MainActivity;
            if (activity == null)
            {
                return Task.FromResult<string>(null);
            }

            _choosing = new TaskCompletionSource<string>();
            var intent = new Intent(Intent.ActionGetContent);
            intent.AddCategory(Intent.CategoryOpenable);
            intent.SetType(AnyFile);
            activity.StartActivityForResult(Intent.CreateChooser(intent, string.Empty), ActivityResultsService.Instance.RegisterOneTimeHandler(this));
            return _choosing.Task;
        }

        public void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            _choosing?.TrySetResult(resultCode == Result.Ok ? data?.Data?.ToString() : null);
        }
    }
}

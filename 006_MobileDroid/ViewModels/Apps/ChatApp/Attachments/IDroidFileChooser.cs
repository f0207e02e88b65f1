using System.Threading.Tasks;

namespace Mobile.Droid.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// The system's file chooser, opened over the app's activity.
    /// </summary>
    public interface IDroidFileChooser
    {
        /// <summary>The address of the file the user picks; null when none is picked.</summary>
        Task<string> ChooseFileAsync();
    }
}

/*
 * Collects what a text input dialog shows and how it checks the input, and is passed to
 * ShowTextInputDialogAsync.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    public class InputDialogOptions
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string DefaultInputText { get; set; }

        public string OkButton { get; set; }

        public string CancelButton { get; set; }

        public IInputValidator Validator { get; set; }
    }
}

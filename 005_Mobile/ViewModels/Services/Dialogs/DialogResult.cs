/*
 * Holds whether a dialog succeeded and offers factories for typed results.
 */
namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// How a dialog ended: confirmed (success) or cancelled.
    /// </summary>
    public class DialogResult
    {
        public DialogResult(bool isSuccess)
        {
            IsSuccess = isSuccess;
        }

        public bool IsSuccess { get; }

        public static DialogResult<T> Success<T>(T value)
        {
            return new DialogResult<T>(true, value);
        }

        public static DialogResult<T> Fail<T>()
        {
            // A failed result always carries default(T), e.g. null for a string or false for a
            // bool, so check IsSuccess first.
            return new DialogResult<T>(false, default);
        }
    }
}

/*
 * Adds the chosen value to a dialog outcome; SucceededWith needs both success and a value equal to
 * the expected one by default equality.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Dialogs
{
    public class DialogResult<T> : DialogResult
    {
        public DialogResult(bool isSuccess, T value)
            : base(isSuccess)
        {
            Value = value;
        }

        public T Value { get; }

        public bool SucceededWith(T expected)
        {
            return IsSuccess && EqualityComparer<T>.Default.Equals(Value, expected);
        }
    }
}

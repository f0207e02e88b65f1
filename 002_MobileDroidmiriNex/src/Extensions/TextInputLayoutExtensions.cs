/*
 * Forces left-to-right text direction on a TextInputLayout's editor for numeric and phone input,
 * for signed or decimal flags outside the text class, and for a null input type. Any other input
 * type keeps its direction.
 */
using Android.Text;
using Android.Views;
using Google.Android.Material.TextField;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class TextInputLayoutExtensions
    {
        public static void InitTextDirection(this TextInputLayout textInputLayout)
        {
            InputTypes inputType = textInputLayout.EditText.InputType;
            // The signed and decimal flags share bit values with text capitalization flags, so
            // they count only when the class is not text; ClassText with character capitalization
            // does not trigger LTR. HasFlag(ClassNumber) also holds for ClassPhone, whose class
            // bits include it.
            if (!(inputType.HasFlag(InputTypes.ClassNumber)
                  || inputType.HasFlag(InputTypes.ClassPhone)
                  || ((inputType & InputTypes.MaskClass) != InputTypes.ClassText && inputType.HasFlag(InputTypes.NumberFlagSigned))
                  || ((inputType & InputTypes.MaskClass) != InputTypes.ClassText && inputType.HasFlag(InputTypes.NumberFlagDecimal))
                  || inputType == InputTypes.Null))
            {
                return;
            }

            textInputLayout.EditText.TextDirection = TextDirection.Ltr;
        }
    }
}

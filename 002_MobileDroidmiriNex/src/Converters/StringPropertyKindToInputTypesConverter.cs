/*
 * Picks the Android keyboard input type for an editable string property from its kind. URL and
 * unlisted kinds get plain text, Phone gets the phone class, and the other two kinds add
 * capitalization flags.
 */
using Android.Text;
using MvvmCross.Platform.Converters;
using StringPropertyKind = Mobile.ViewModels.Kyc.Properties.Editable.StringProperties.StringPropertyKind;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class StringPropertyKindToInputTypesConverter : ValueConverter<StringPropertyKind, InputTypes>
    {
        public static readonly StringPropertyKindToInputTypesConverter Instance = new StringPropertyKindToInputTypesConverter();

        private StringPropertyKindToInputTypesConverter()
        {
        }

        protected override InputTypes TypedConvert(StringPropertyKind value, object parameter)
        {
            switch (value)
            {
                case StringPropertyKind.Url:
                    return InputTypes.ClassText;
                case StringPropertyKind.Email:
                    // Email combines the text class with sentence capitalization.
                    return InputTypes.TextFlagCapSentences | InputTypes.ClassText;
                case StringPropertyKind.Phone:
                    return InputTypes.ClassPhone;
                case StringPropertyKind.Free:
                    // Free asks for word capitalization together with the person-name text
                    // variation.
                    return InputTypes.TextFlagCapWords | InputTypes.TextVariationPersonName;

                default:
                    return InputTypes.ClassText;
            }
        }
    }
}

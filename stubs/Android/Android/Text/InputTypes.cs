// Stand-in for android.text.InputType values.
using System;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        MaskClass = 15,
        TextVariationEmailAddress = 32,
        TextVariationPassword = 128,
        TextVariationPersonName = 96,
        TextVariationVisiblePassword = 144,
        TextFlagCapCharacters = 4096,
        TextFlagCapWords = 8192,
        TextFlagCapSentences = 16384,
        TextFlagNoSuggestions = 524288,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        NumberVariationPassword = 16
    }
}

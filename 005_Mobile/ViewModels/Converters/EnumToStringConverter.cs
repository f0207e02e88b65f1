using System;
using System.Linq;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// An enum's values as the texts a list of them shows; a text picked from the list converts back to the value
    /// shown as it.
    /// </summary>
    public abstract class EnumToStringConverter<TEnum> : ValueConverter<TEnum, string>
        where TEnum : struct, Enum
    {
        protected override TEnum TypedConvertBack(string value, object parameter)
        {
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().FirstOrDefault(item => TypedConvert(item, parameter) == value);
        }
    }
}

using System;
using System.Linq;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Names the options of an enum for a picker, and reads a picked name back as its option (the
    /// default option for a text no option has).
    /// </summary>
    public abstract class EnumToStringConverterBase<TEnum> : ValueConverter<TEnum, string>
        where TEnum : struct, Enum
    {
        protected override TEnum TypedConvertBack(string value, object parameter)
        {
            return Enum.GetValues<TEnum>().FirstOrDefault(option => TypedConvert(option, parameter) == value);
        }
    }
}

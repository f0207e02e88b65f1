/*
 * One shared Instance exists for each closed type T; the value is boxed and written in the current
 * culture.
 */
using System;
using System.Globalization;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A value as text in the current culture.
    /// </summary>
    public sealed class ToStringConverter<T> : ValueConverter<T, string>
    {
        public static readonly ToStringConverter<T> Instance = new ToStringConverter<T>();

        protected override string TypedConvert(T value, object parameter)
        {
            // Convert.ToString already gives empty text for null; the ?? covers a ToString
            // override that returns null.
            return System.Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;
        }
    }
}

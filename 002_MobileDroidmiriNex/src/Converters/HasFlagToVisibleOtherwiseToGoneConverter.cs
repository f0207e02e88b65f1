/*
 * Shows a view when an enum value has a given flag set, and removes it with Gone otherwise.
 * BindingName exposes the constant property name "Visibility" alongside the converter.
 */
using System;
using Android.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class HasFlagToVisibleOtherwiseToGoneConverter : ValueConverter<object, ViewStates>
    {
        public const string BindingName = "Visibility";

        public static readonly HasFlagToVisibleOtherwiseToGoneConverter Instance = new HasFlagToVisibleOtherwiseToGoneConverter();

        private HasFlagToVisibleOtherwiseToGoneConverter()
        {
        }

        protected override ViewStates TypedConvert(object value, object parameter)
        {
            return ConvertStatic(value, parameter);
        }

        public static ViewStates ConvertStatic(object value, object flag)
        {
            // Both arguments are cast to Enum, so a null value or a non-enum argument throws.
            // Enum.HasFlag also throws when the two enum types differ, and a zero flag always
            // yields Visible.
            return ((Enum) value).HasFlag((Enum) flag)
                ? ViewStates.Visible
                : ViewStates.Gone;
        }
    }
}

// Stand-in for MvvmCross: turns a bound value into the type a target expects.
using System;
using System.Globalization;

namespace MvvmCross.Binding.Bindings
{
    public static class MvxValueCoercion
    {
        /// <summary>
        /// Enum names must match case here, and a failed ChangeType throws; MvvmCross ignores case
        /// and returns the value unchanged when conversion fails.
        /// </summary>
        public static object MakeSafe(object value, Type type)
        {
            if (type == typeof(object) || type.IsInstanceOfType(value))
            {
                return value;
            }

            Type underlying = Nullable.GetUnderlyingType(type);
            if (value == null)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }

            Type target = underlying ?? type;
            if (target == typeof(string))
            {
                return value.ToString();
            }

            if (target.IsEnum)
            {
                return value is string text ? Enum.Parse(target, text) : Enum.ToObject(target, value);
            }

            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
            {
                return System.Convert.ChangeType(value, target, CultureInfo.CurrentUICulture);
            }

            return value;
        }
    }
}

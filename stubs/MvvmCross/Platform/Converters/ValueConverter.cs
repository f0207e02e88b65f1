// Stand-in for MvvmCross: typed base for value converters; without a TypedConvertBack override nothing converts back.
using System.Reflection;

namespace MvvmCross.Platform.Converters
{
    public abstract class ValueConverter<TFrom, TTo> : IValueConverter
    {
        private bool? _convertsBack;

        public TTo Convert(TFrom value, object parameter = null)
        {
            return TypedConvert(value, parameter);
        }

        object IValueConverter.Convert(object value, object parameter)
        {
            return Fits<TFrom>(value) ? TypedConvert((TFrom)value, parameter) : MvxBindingConstant.UnsetValue;
        }

        object IValueConverter.ConvertBack(object value, object parameter)
        {
            _convertsBack ??= GetType().GetMethod(nameof(TypedConvertBack), BindingFlags.Instance | BindingFlags.NonPublic)
                .DeclaringType != typeof(ValueConverter<TFrom, TTo>);
            return _convertsBack.Value && Fits<TTo>(value) ? TypedConvertBack((TTo)value, parameter) : MvxBindingConstant.UnsetValue;
        }

        /// <summary>Without an override (or for values an override leaves to the base) the target type's default.</summary>
        protected virtual TTo TypedConvert(TFrom value, object parameter)
        {
            return default;
        }

        protected virtual TFrom TypedConvertBack(TTo value, object parameter)
        {
            return default;
        }

        private static bool Fits<T>(object value)
        {
            return value is T || value == null && default(T) == null;
        }
    }
}

// Stand-in for MvvmCross: typed base for value converters.
namespace MvvmCross.Platform.Converters
{
    public abstract class ValueConverter<TFrom, TTo> : IValueConverter
    {
        public TTo Convert(TFrom value, object parameter = null)
        {
            return TypedConvert(value, parameter);
        }

        object IValueConverter.Convert(object value, object parameter)
        {
            if (value == null && default(TFrom) != null || value != null && !(value is TFrom))
            {
                return MvxBindingConstant.UnsetValue;
            }

            return TypedConvert((TFrom)value, parameter);
        }

        object IValueConverter.ConvertBack(object value, object parameter)
        {
            if (value == null && default(TTo) != null || value != null && !(value is TTo))
            {
                return MvxBindingConstant.UnsetValue;
            }

            return TypedConvertBack((TTo)value, parameter);
        }

        protected abstract TTo TypedConvert(TFrom value, object parameter);

        protected virtual object TypedConvertBack(TTo value, object parameter)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }
}

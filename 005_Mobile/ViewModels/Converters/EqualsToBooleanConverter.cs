using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// True when the value equals the binding's parameter.
    /// </summary>
    public sealed class EqualsToBooleanConverter : ValueConverter<object, bool>
    {
        public static readonly EqualsToBooleanConverter Instance = new EqualsToBooleanConverter();

        protected override bool TypedConvert(object value, object parameter)
        {
            return Equals(value, parameter);
        }
    }
}

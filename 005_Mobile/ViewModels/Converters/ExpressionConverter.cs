using System;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Converts one way with the function it is made with.
    /// </summary>
    public sealed class ExpressionConverter<TFrom, TTo> : ValueConverter<TFrom, TTo>
    {
        private readonly Func<TFrom, TTo> _convert;

        public ExpressionConverter(Func<TFrom, TTo> convert)
        {
            _convert = convert;
        }

        protected override TTo TypedConvert(TFrom value, object parameter)
        {
            return _convert(value);
        }
    }
}

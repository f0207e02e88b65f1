/*
 * Chooses a text colour resource id for a symbol state, switching to the disabled colour when the
 * symbol is disabled or in a market break.
 */
using System;
using Common.Domain.Symbols;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolStateToTextColorConverter : ValueConverter<SymbolState, int>
    {
        public static readonly SymbolStateToTextColorConverter Instance = new SymbolStateToTextColorConverter();

        private SymbolStateToTextColorConverter()
        {
        }

        protected override int TypedConvert(SymbolState value, object parameter)
        {
            return ConvertStatic(value, parameter);
        }

        public static int ConvertStatic(SymbolState value, object parameter = null)
        {
            // A parameter, when given, must be a boxed int; anything else throws ArgumentException
            // before the state is checked.
            if (parameter != null && !(parameter is int))
            {
                throw new ArgumentException(nameof(parameter), parameter.ToString());
            }

            var isValueRequiresColorChange = value.IsSymbolDisabledOrMarketBreak();
            if (isValueRequiresColorChange)
            {
                return Resource.Color.textColorDisabled;
            }

            // A null parameter unboxes to null and falls back to the Android black colour
            // resource.
            return (int?) parameter ?? global::Android.Resource.Color.Black;
        }
    }
}

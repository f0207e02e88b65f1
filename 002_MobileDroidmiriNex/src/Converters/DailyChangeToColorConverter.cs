/*
 * Turns a price deviation into a colour resource id. A missing value returns its own id at once
 * and never consults the symbol state. Otherwise the id is chosen by sign and passed, with the
 * symbol state, through SymbolStateToTextColorConverter.ConvertStatic.
 */
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class DailyChangeToColorConverter: ValueConverter<ISymbolPriceDeviation, int>
    {
        public static readonly DailyChangeToColorConverter Instance = new DailyChangeToColorConverter();

        private DailyChangeToColorConverter()
        {
        }

        protected override int TypedConvert (ISymbolPriceDeviation value, object parameter)
        {
            return Convert (value);
        }

        public static int Convert(ISymbolPriceDeviation value)
        {
            if (value.Value == null)
            {
                return 2131034167;
            }

            // Zero counts as non-positive here, so a deviation of 0m gets the same id as -1.5m.
            var deviationColor = value.Value > 0m
                ? 2131034431
                : 2131034425;

            return SymbolStateToTextColorConverter.ConvertStatic(value.SymbolState, deviationColor);
        }
    }
}

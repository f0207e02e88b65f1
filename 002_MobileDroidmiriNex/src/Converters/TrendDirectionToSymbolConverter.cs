/*
 * Turns a trend direction into a display character: an up triangle for Buy, a down triangle for
 * Sell, and an empty string for None.
 */
using System;
using Common.Domain.Symbols.Trend;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TrendDirectionToSymbolConverter : ValueConverter<TrendDirection, string>
    {
        public static readonly TrendDirectionToSymbolConverter Instance = new TrendDirectionToSymbolConverter();

        private TrendDirectionToSymbolConverter()
        {
        }

        protected override string TypedConvert(TrendDirection value, object parameter)
        {
            return Convert(value);
        }

        /// <summary>
        /// Convert is an instance method, so callers outside bindings go through Instance. An
        /// undefined direction throws ArgumentOutOfRangeException.
        /// </summary>
        public string Convert(TrendDirection value)
        {
            switch (value)
            {
                case TrendDirection.Buy:
                    return "▲";
                
                case TrendDirection.Sell:
                    return "▼";
                
                case TrendDirection.None:
                    // None yields an empty string, not null.
                    return string.Empty;
                
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

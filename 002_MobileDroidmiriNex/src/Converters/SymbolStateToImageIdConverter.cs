/*
 * Turns a symbol state into a status image id in two steps. ToSymbolStatusIcon first reduces the
 * state to a SymbolStatusIcon, then the switch maps each of the seven icons to its own id.
 * SymbolStatusIconToLargeImageIdConverter maps the same icons to its own ids, each one below the
 * matching id here.
 */
using System;
using Common.Domain.Symbols;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolStateToImageIdConverter: ValueConverter<SymbolState, int>
    {
        public static readonly SymbolStateToImageIdConverter Instance = new SymbolStateToImageIdConverter();

        private SymbolStateToImageIdConverter()
        {
        }

        protected override int TypedConvert(SymbolState value, object parameter)
        {
            return Convert(value);
        }

        public static int Convert(SymbolState value)
        {
            var symbolStatusIcon = value.ToSymbolStatusIcon();
            switch (symbolStatusIcon)
            {
                case SymbolStatusIcon.Real:
                    return 2131165891;
                case SymbolStatusIcon.RealCloseOnly:
                    return 2131165887;
                case SymbolStatusIcon.RealWidened:
                    return 2131165885;
                case SymbolStatusIcon.SynthClosedByWeekends:
                    return 2131165881;
                case SymbolStatusIcon.SynthWithLimit:
                    return 2131165889;
                case SymbolStatusIcon.Synth:
                    return 2131165879;
                case SymbolStatusIcon.SynthWithReducedSpread:
                    return 2131165883;
                default:
                    // An icon outside these seven throws ArgumentOutOfRangeException, so a new
                    // SymbolStatusIcon member needs a case here and in the large-image converter.
                    throw new ArgumentOutOfRangeException(nameof(symbolStatusIcon));
            }
        }
    }
}

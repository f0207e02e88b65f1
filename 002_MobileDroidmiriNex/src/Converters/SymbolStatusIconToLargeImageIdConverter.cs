/*
 * Maps a symbol status icon directly to a large image id, one per icon, with no SymbolState step.
 * The static Convert lets callers that already hold an icon skip the binding.
 */
using System;
using Common.Domain.Symbols;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class SymbolStatusIconToLargeImageIdConverter : ValueConverter<SymbolStatusIcon, int>
    {
        public static readonly SymbolStatusIconToLargeImageIdConverter Instance = new SymbolStatusIconToLargeImageIdConverter();

        protected override int TypedConvert(SymbolStatusIcon value, object parameter)
        {
            return Convert(value);
        }

        public static int Convert(SymbolStatusIcon value)
        {
            switch (value)
            {
                case SymbolStatusIcon.Real:
                    return 2131165890;
                case SymbolStatusIcon.RealCloseOnly:
                    return 2131165886;
                case SymbolStatusIcon.RealWidened:
                    return 2131165884;
                case SymbolStatusIcon.SynthClosedByWeekends:
                    return 2131165880;
                case SymbolStatusIcon.SynthWithLimit:
                    return 2131165888;
                case SymbolStatusIcon.Synth:
                    return 2131165878;
                case SymbolStatusIcon.SynthWithReducedSpread:
                    return 2131165882;
                // Each id here is one below the matching id in SymbolStateToImageIdConverter. An
                // unlisted icon throws ArgumentOutOfRangeException naming the parameter but not
                // its value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(value));
            }
        }
    }
}

/*
 * Picks one of two drawable ids from a watchlist-membership flag: true gives the first id and
 * false gives the second. The static Convert lets code outside a binding get the same id that the
 * singleton returns.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class BelongsToCurrentWatchlistToStarImageConverter : ValueConverter<bool, int>
    {
        public static readonly BelongsToCurrentWatchlistToStarImageConverter Instance = new BelongsToCurrentWatchlistToStarImageConverter();

        private BelongsToCurrentWatchlistToStarImageConverter()
        {
        }

        protected override int TypedConvert(bool value, object parameter)
        {
            return Convert(value);
        }

        public static int Convert(bool value)
        {
            return value 
                ? 2131165587 
                : 2131165586; 
        }
    }
}

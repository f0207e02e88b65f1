/*
 * Maps a profit sign to a colour id. Positive and Negative use the same ids as the other
 * sign-based converters here.
 */
using Common.Domain.Trading.Positions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ProfitSignToColorConverter : ValueConverter<ProfitSign, int>
    {
        public static readonly ProfitSignToColorConverter Instance = new ProfitSignToColorConverter ();

        private ProfitSignToColorConverter()
        {
        }

        protected override int TypedConvert(ProfitSign value, object parameter)
        {
            switch (value)
            {
                case ProfitSign.Positive:
                    return 2131034431;
                case ProfitSign.Negative:
                    return 2131034425;
                
                // Every other ProfitSign value falls back to a third id rather than throwing, so
                // an unlisted sign still gets a colour.
                default:
                    return 2131034179;
            }
        }
    }
}

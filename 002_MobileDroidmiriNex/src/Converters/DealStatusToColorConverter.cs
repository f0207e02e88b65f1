/*
 * Sets the two colour ids passed to DealStatusToColorConverterBase as its positive and negative
 * colours. The positive id is the same one the other sign-based converters here use.
 */
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class DealStatusToColorConverter : DealStatusToColorConverterBase<int>
    {
        public static readonly DealStatusToColorConverter Instance = new DealStatusToColorConverter(
            2131034431,
            2131034186);

        private DealStatusToColorConverter(int positiveColor, int negativeColor)
            : base(positiveColor, negativeColor)
        {
        }
    }
}

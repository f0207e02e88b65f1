using System;
using Mobile.ViewModels.Kyc.Properties;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Converts <see cref="TitleStyle"/> to style id for a spinner title.
    /// </summary>
    public sealed class TitleStyleToSpinnerTitleStyleIdConverter
    {
        /// <summary>
        /// Converts <see cref="TitleStyle"/> to style id for a spinner title.
        /// </summary>
        /// <param name="value">The title style instance.</param>
        /// <returns>Style id.</returns>
        public static int Convert(TitleStyle value)
        {
            // Plain static mapping used from code, not a binding converter.
            switch (value)
            {
                case TitleStyle.Default:
                {
                    return Resource.Style.TradePanel_Settings_OrderType_Title;
                }

                case TitleStyle.Accent:
                {
                    return Resource.Style.TextAppearance_SpinnerItem_Name_Accent;
                }

                // An unknown title style throws instead of falling back to a default style.
                default:
                {
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
                }
            }
        }
    }
}

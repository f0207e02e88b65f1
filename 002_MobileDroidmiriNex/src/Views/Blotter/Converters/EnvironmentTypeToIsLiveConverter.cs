/*
 * Reduces an account environment to a flag that is true only for Live; Demo and any other value
 * give false, so unlike the image converters nothing here throws.
 */
using Common.Domain.Account;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToIsLiveConverter : ValueConverter<EnvironmentType, bool>
    {
        public static readonly EnvironmentTypeToIsLiveConverter Instance = new EnvironmentTypeToIsLiveConverter();

        private EnvironmentTypeToIsLiveConverter()
        {

        }

        protected override bool TypedConvert(EnvironmentType value, object parameter)
        {
            return value == EnvironmentType.Live;
        }
    }
}

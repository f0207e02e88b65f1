/*
 * Returns the closed-position icon for a nullable environment, so items without a known
 * environment produce no image id at all. Demo gives the virtual drawable, Live the standard one,
 * through the shared Instance.
 */
using Common.Domain.Account;
using MvvmCross.Platform.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToBlotterPositionClosedImageIdConverter : ValueConverter<EnvironmentType?, int?>
    {
        public static readonly EnvironmentTypeToBlotterPositionClosedImageIdConverter Instance = new EnvironmentTypeToBlotterPositionClosedImageIdConverter();

        private EnvironmentTypeToBlotterPositionClosedImageIdConverter()
        {

        }

        protected override int? TypedConvert(EnvironmentType? value, object parameter)
        {
            // A missing environment yields null rather than an exception, leaving the image unset.
            if (value is null)
                return null;

            switch (value.Value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.ic_Position_Closed_virtual;

                case EnvironmentType.Live:
                    return Resource.Drawable.ic_Position_Closed;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

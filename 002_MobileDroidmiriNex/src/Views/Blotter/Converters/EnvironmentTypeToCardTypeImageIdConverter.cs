/*
 * Picks the credit-card icon for an account environment, returning the virtual drawable for Demo
 * and the plain one for Live through the shared Instance. No state is kept between calls.
 */
using Common.Domain.Account;
using MvvmCross.Platform.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToCardTypeImageIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToCardTypeImageIdConverter Instance = new EnvironmentTypeToCardTypeImageIdConverter();

        private EnvironmentTypeToCardTypeImageIdConverter()
        {

        }

        protected override int TypedConvert(EnvironmentType value, object parameter)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.ic_Credit_Card_Virtual;

                case EnvironmentType.Live:
                    return Resource.Drawable.ic_Credit_Card;

                default:
                    // Unrecognised environments throw ArgumentOutOfRangeException instead of
                    // returning a default id.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

/*
 * Chooses the deposit icon for a blotter entry from the account's environment: the virtual variant
 * for Demo, the regular one for Live. Construction is private, so every caller shares the single
 * Instance.
 */
using Common.Domain.Account;
using MvvmCross.Platform.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToBlotterDepositImageIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToBlotterDepositImageIdConverter Instance = new EnvironmentTypeToBlotterDepositImageIdConverter();

        private EnvironmentTypeToBlotterDepositImageIdConverter()
        {

        }

        protected override int TypedConvert(EnvironmentType value, object parameter)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.ic_Deposit_virtual;

                case EnvironmentType.Live:
                    return Resource.Drawable.ic_Deposit;

                default:
                    // Any environment besides Demo or Live has no icon and throws.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

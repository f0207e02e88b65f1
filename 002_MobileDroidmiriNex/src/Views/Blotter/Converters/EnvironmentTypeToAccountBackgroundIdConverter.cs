/*
 * Maps an account's environment to the drawable resource id used as its type background, one id
 * for Demo and one for Live. The single shared instance serves bindings, and Convert lets ordinary
 * code call the same mapping without passing a parameter.
 */
using Common.Domain.Account;
using MvvmCross.Platform.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToAccountBackgroundIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToAccountBackgroundIdConverter Instance = new EnvironmentTypeToAccountBackgroundIdConverter();

        private EnvironmentTypeToAccountBackgroundIdConverter()
        {

        }

        protected override int TypedConvert(EnvironmentType value, object parameter)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.DemoAccountTypeBackground;

                case EnvironmentType.Live:
                    return Resource.Drawable.LiveAccountTypeBackground;

                default:
                    // Values beyond Demo and Live throw instead of falling back to a default
                    // drawable.
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }

        public int Convert(EnvironmentType environmentType)
        {
            return TypedConvert(environmentType, null);
        }
    }
}

/*
 * Holds two environment-based converters for blotter icons: one picks the copy-trading strategy
 * drawable, virtual for Demo and standard for Live, and the other turns the environment into an
 * Android icon colour. Both are singletons with private constructors and throw for any environment
 * other than Demo or Live.
 */
using Common.Domain.Account;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;
using System;

namespace Mobile.Droid.miriNex.Views.Blotter.Converters
{
    public sealed class EnvironmentTypeToCopyImageIdConverter : ValueConverter<EnvironmentType, int>
    {
        public static readonly EnvironmentTypeToCopyImageIdConverter Instance = new EnvironmentTypeToCopyImageIdConverter();

        private EnvironmentTypeToCopyImageIdConverter()
        {

        }

        protected override int TypedConvert(EnvironmentType value, object parameter)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    return Resource.Drawable.ic_Copy_Trading_Strategies_virtual;

                case EnvironmentType.Live:
                    return Resource.Drawable.ic_Copy_Trading_Strategies;

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }

    /// <summary>
    /// Returns an Android Color rather than a resource id, resolving the colour resource through
    /// ColorFromResourceId inside the conversion.
    /// </summary>
    public class EnvironmentTypeToIconColorConverter : ValueConverter<EnvironmentType, Android.Graphics.Color>
    {
        public static readonly EnvironmentTypeToIconColorConverter Instance = new EnvironmentTypeToIconColorConverter();

        private EnvironmentTypeToIconColorConverter()
        {

        }

        protected override Android.Graphics.Color TypedConvert(EnvironmentType value, object parameter)
        {
            switch (value)
            {
                case EnvironmentType.Demo:
                    // The colour is looked up from its resource id on every call, not cached here.
                    return Resource.Color.DemoIcon.ColorFromResourceId();

                case EnvironmentType.Live:
                    return Resource.Color.LiveIcon.ColorFromResourceId();

                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }
        }
    }
}

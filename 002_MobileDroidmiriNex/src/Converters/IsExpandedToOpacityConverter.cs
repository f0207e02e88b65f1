/*
 * Maps an expanded flag to a view alpha: fully opaque when expanded, and a resource-defined value
 * when not.
 */
using Android.App;
using Android.Util;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class IsExpandedToOpacityConverter : ValueConverter<bool, float>
    {
        public static readonly IsExpandedToOpacityConverter Instance;

        private static readonly float _halfTransparentAlpha;

        /// <summary>
        /// Reads the collapsed alpha once from application resources, resolving references. If
        /// Resources is null, the TypedValue stays default and its Float is 0, which makes
        /// collapsed views fully transparent.
        /// </summary>
        static IsExpandedToOpacityConverter()
        {
            Instance = new IsExpandedToOpacityConverter();
            var outValue = new TypedValue();

            Application.Context.Resources?.GetValue(2131099705, outValue, true);
            _halfTransparentAlpha = outValue.Float;
        }

        private IsExpandedToOpacityConverter()
        {
        }

        protected override float TypedConvert(bool value, object parameter)
        {
            return value ? 1 : _halfTransparentAlpha;
        }
    }
}

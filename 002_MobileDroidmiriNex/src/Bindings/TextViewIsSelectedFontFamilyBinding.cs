/*
 * Switches a text view to the next typeface in a fixed three-entry list when true and back to its
 * original typeface when false. The original typeface is captured once, in the constructor.
 */
using Android.Graphics;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class TextViewIsSelectedFontFamilyBinding : MvxAndroidTargetBinding<TextView, bool>
    {
        private readonly Typeface _defaultTypeface;

        private readonly Typeface[] _map =
        {
            Typeface.Create(Android.App.Application.Context.Resources.GetString(Resource.String.montserrat_bold), TypefaceStyle.Normal),
            Typeface.Create(Android.App.Application.Context.Resources.GetString(Resource.String.montserrat_regular), TypefaceStyle.Normal),
            Typeface.Create(Android.App.Application.Context.Resources.GetString(Resource.String.montserrat_regular), TypefaceStyle.Bold)
        };

        public TextViewIsSelectedFontFamilyBinding(TextView target) : base(target)
        {
            _defaultTypeface = TextView.Typeface;
        }

        private TextView TextView => Target;

        protected override void SetValueImpl(TextView target, bool value)
        {
            // Relies on Typeface equality with the captured original. Example: an original at
            // index 0 gives entry 1 for true. An original at index 2, or one not in the list (-1),
            // keeps the original.
            int index = _map.IndexOf(_defaultTypeface);
            TextView.Typeface = value && index >= 0 && index + 1 < _map.Length
                ? _map[index + 1]
                : _defaultTypeface;
        }
    }
}

/*
 * Builds a long-tap recognizer from the platform-neutral IView, which must be an Android View at
 * runtime.
 */
using Android.Views;
using Mobile.ViewModels.Base.MvcAbstractions;
using Debug = System.Diagnostics.Debug;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public sealed class LongTapGestureRecognizerFactory : ILongTapGestureRecognizerFactory
    {
        public ILongTapGestureRecognizer Create(IView view)
        {
            // The direct cast throws InvalidCastException for any IView that is not an Android
            // View.
            var androidView = (View)view;

            return new LongTapGestureRecognizer(androidView);
        }
    }
}

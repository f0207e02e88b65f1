/*
 * Builds a single-tap recognizer for a platform-neutral IView that must be an Android View at
 * runtime.
 */
using Android.Views;
using Mobile.ViewModels.Base.MvcAbstractions;
using Debug = System.Diagnostics.Debug;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SingleTapGestureRecognizerFactory : ISingleTapGestureRecognizerFactory
    {
        #region ISingleTapGestureRecognizerFactory implementation

        public ISingleTapGestureRecognizer Create(IView view)
        {
            // The cast throws InvalidCastException for any other IView implementation.
            var androidView = (View)view;

            return new SingleTapGestureRecognizer(androidView);
        }

        #endregion
    }
}

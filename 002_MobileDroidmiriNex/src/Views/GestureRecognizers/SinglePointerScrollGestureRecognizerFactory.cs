/*
 * Creates single-pointer scroll recognizers for views passed as IView, optionally wrapped in a
 * throttling decorator. The local time service received at construction is used only by the
 * throttled variant.
 */
using Android.Views;
using Common.Domain.Time;
using Mobile.Droid.Infrastructure.GestureRecognizers;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizerFactory : ISinglePointerScrollGestureRecognizerFactory
    {
        #region private fields

        private readonly ILocalTimeService _localTimeService;

        #endregion

        #region constructors

        public SinglePointerScrollGestureRecognizerFactory(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        #endregion

        #region ISinglePointerScrollGestureRecognizerFactory implementation

        /// <summary>
        /// The result reports every scroll callback the detector produces.
        /// </summary>
        public ISinglePointerScrollGestureRecognizer Create(IView view)
        {
            // The cast throws InvalidCastException if the IView is not an Android View.
            var androidView = (View)view;

            var recognizer = new SinglePointerScrollGestureRecognizer(androidView);

            return recognizer;
        }

        public ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view)
        {
            var androidView = (View)view;
            // The plain recognizer does the touch handling and the wrapper receives its events.
            // Releasing goes through the wrapper's own implementation.
            var innerRecognizer = new SinglePointerScrollGestureRecognizer(androidView);

            var recognizer = new SinglePointerScrollGestureRecognizerWithThrottling(innerRecognizer, _localTimeService);

            return recognizer;
        }

        #endregion
    }
}

using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// Creates touch recognizers for platform-neutral views.
    /// </summary>
    public class TouchGestureRecognizerFactory: ITouchGestureRecognizerFactory
    {
        public ITouchGestureRecognizer Create(IView view) {
            // The IView must be an Android View; any other type fails with InvalidCastException.
            return new TouchGestureRecognizer((Android.Views.View)view);
        }
    }
}

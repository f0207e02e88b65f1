using Android.Content;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Gesture detector of the double click binding that knows when it was disposed and logs a
    /// disposal that did not come from the binding.
    /// </summary>
    public class GestureDetectorForDoubleClickBindingWithLogs : GestureDetector
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GestureDetectorForDoubleClickBindingWithLogs));
        private bool _isDisposingFromOurCode;

        public GestureDetectorForDoubleClickBindingWithLogs(Context context, IOnGestureListener listener)
            : base(context, listener)
        {
        }

        public bool IsDisposed { get; private set; }

        public void DisposeFromOurCode()
        {
            _isDisposingFromOurCode = true;
            Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_isDisposingFromOurCode)
            {
                _logger.Warn("Gesture detector disposed outside the double click binding");
            }

            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}

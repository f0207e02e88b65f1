/*
 * Turns keyboard show and hide events into a bool value source. The handlers update a cached flag
 * and call Invalidate, and CalculateValue just returns that flag. Subscriptions are made in the
 * constructor and removed in Dispose; until Dispose runs, the events source keeps this object
 * reachable.
 */
using Common.Domain.ValueSources;
using Mobile.Infrastructure.Services;

namespace Mobile.ViewModels.ValueSources
{
    public class SoftKeyboardIsVisibleValueSource : ValueSource<bool>, ISoftKeyboardIsVisibleValueSource
    {
        private readonly IKeyboardUIThreadEventsSource _keyboardEventsSource;
        private bool _isVisible;

        public SoftKeyboardIsVisibleValueSource(IKeyboardUIThreadEventsSource keyboardEventsSource)
        {
            _keyboardEventsSource = keyboardEventsSource;
            _keyboardEventsSource.KeyboardWillShowWithHeight += OnKeyboardWillShow;
            _keyboardEventsSource.KeyboardWillHide += OnKeyboardWillHide;
        }

        public void Dispose()
        {
            _keyboardEventsSource.KeyboardWillShowWithHeight -= OnKeyboardWillShow;
            _keyboardEventsSource.KeyboardWillHide -= OnKeyboardWillHide;
        }

        protected override bool CalculateValue()
        {
            return _isVisible;
        }

        /// <summary>
        /// The reported height is ignored; only visibility matters here.
        /// </summary>
        private void OnKeyboardWillShow(float height)
        {
            SetVisible(true);
        }

        private void OnKeyboardWillHide()
        {
            SetVisible(false);
        }

        private void SetVisible(bool isVisible)
        {
            // Invalidate is called only on a real change, so repeated show events, such as a new
            // height while the keyboard is already shown, trigger no extra invalidation.
            if (_isVisible == isVisible)
            {
                return;
            }

            _isVisible = isVisible;
            Invalidate();
        }
    }
}

/*
 * A boolean value source that mirrors whether the soft keyboard is visible, used to decide whether
 * to hide the balance line. It invalidates itself whenever the keyboard source invalidates. It
 * recalculates by reading that source's current value.
 */
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Controls.BalanceLine;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.miriNex.ValueSources
{
    public class KeyboardBasedHideBalanceLineValueSource : ValueSource<bool>, IKeyboardBasedHideBalanceLineValueSource
    {
        private readonly ISoftKeyboardIsVisibleValueSource _softKeyboardIsVisibleValueSource;

        public KeyboardBasedHideBalanceLineValueSource(ISoftKeyboardIsVisibleValueSource softKeyboardIsVisibleValueSource) :
            base(ThreadKind.Any)
        {
            _softKeyboardIsVisibleValueSource = softKeyboardIsVisibleValueSource;
            // The handler is subscribed here, and Dispose removes it so the keyboard source stops
            // raising events into this instance.
            _softKeyboardIsVisibleValueSource.Invalidated += SoftKeyboardIsVisibleValueSourceOnInvalidated;
        }

        private void SoftKeyboardIsVisibleValueSourceOnInvalidated()
        {
            Invalidate();
        }

        protected override bool CalculateValue()
        {
            return _softKeyboardIsVisibleValueSource.Value;
        }

        public void Dispose()
        {
            _softKeyboardIsVisibleValueSource.Invalidated -= SoftKeyboardIsVisibleValueSourceOnInvalidated;
        }
    }
}

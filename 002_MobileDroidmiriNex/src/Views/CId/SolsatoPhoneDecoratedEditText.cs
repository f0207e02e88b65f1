/*
 * Shows a phone input whose hint carries a "+code " prefix while the field is empty, and moves
 * that prefix into the text when the field gains focus. The DefaultPhoneCode and HintFormatted
 * setters both store their value and then try to prefix the hint. This happens only when a
 * localized hint, a code and empty text are all present. On focus, the prefix is written into the
 * text without raising the text-changed event, and the hint reverts to the plain localized hint.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("mirinex.SolsatoPhoneDecoratedEditText")]
    public class SolsatoPhoneDecoratedEditText : SolsatoLoginDecoratedEditText
    {
        private string _defaultPhoneCode;
        /// <summary>
        /// True only while SetTextSilently assigns the text.
        /// </summary>
        private bool _isNeedToSkipRaiseTextChangedEvent;
        /// <summary>
        /// Last non-empty hint assigned through HintFormatted, kept without the phone code prefix.
        /// </summary>
        private string _localizedHint;

        // Empty dummy constructor needed for proper inflating widget through LayoutInflater
        // Widget without dummy constructor might crush on creation on some devices
        protected SolsatoPhoneDecoratedEditText(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public SolsatoPhoneDecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string DefaultPhoneCode
        {
            get => _defaultPhoneCode;
            [UsedImplicitly]
            set
            {
                _defaultPhoneCode = value;
                TrySetPhoneCodeToHint();
            }
        }

        public override ICharSequence HintFormatted
        {
            get => base.HintFormatted;
            set
            {
                base.HintFormatted = value;
                // Null or empty hints keep the previous value. For example, after "Phone", setting
                // "" leaves _localizedHint as "Phone".
                _localizedHint = value != null && value.Count() > 0 ? value.ToString() : _localizedHint;
                TrySetPhoneCodeToHint();
            }
        }

        /// <summary>
        /// For example, code "49" gives "+49 ".
        /// </summary>
        private string FormattedPhoneCode => "+" + DefaultPhoneCode + " ";

        protected override void OnFocusChange(object sender, FocusChangeEventArgs eventArgs)
        {
            base.OnFocusChange(sender, eventArgs);

            if (eventArgs.HasFocus)
            {
                TryMovePhoneCodeToText();
            }
        }

        private void TrySetPhoneCodeToHint()
        {
            if (!IsReadyState())
            {
                return;
            }

            // Prevents a second prefix, such as "+49 +49 Phone", when the setters run again.
            if (HintFormatted != null && HintFormatted.ToString().StartsWith(FormattedPhoneCode))
            {
                return;
            }

            // With code 49 and hint "Phone", a clean field gets "+49 Phone", and a field where
            // IsDirty is true gets plain "Phone".
            var hint = IsDirty ? _localizedHint ?? "" : FormattedPhoneCode + _localizedHint;
            // Writes through base so the override above does not store the prefixed text as
            // _localizedHint and call this method again.
            base.HintFormatted = new Java.Lang.String(hint);
        }

        private bool IsReadyState() => _localizedHint.HasChars() && DefaultPhoneCode.HasChars() && Text.IsNullOrEmpty();

        private void TryMovePhoneCodeToText()
        {
            if (!IsReadyState())
            {
                return;
            }

            // Once the text holds the prefix, IsReadyState turns false, so later hint updates
            // leave the hint alone.
            SetTextSilently(FormattedPhoneCode);
            RemovePhoneCodeFromHint();
        }

        private void RemovePhoneCodeFromHint()
        {
            if (_localizedHint == null)
            {
                return;
            }

            base.HintFormatted = new Java.Lang.String(_localizedHint);
        }

        private void SetTextSilently(string text)
        {
            _isNeedToSkipRaiseTextChangedEvent = true;
            EditText.Text = text;
            _isNeedToSkipRaiseTextChangedEvent = false;
        }

        /// <summary>
        /// Skips RaiseTextChanged while SetTextSilently is assigning the prefix, so listeners don't
        /// receive the inserted code as a text change.
        /// </summary>
        protected override void OnTextChanged()
        {
            if (!_isNeedToSkipRaiseTextChangedEvent)
            {
                RaiseTextChanged();
            }
        }
    }
}

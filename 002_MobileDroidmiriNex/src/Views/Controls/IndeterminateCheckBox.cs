/*
 * Checkbox with three states: true, false, and null for indeterminate. Each state shows its own
 * drawable. A user toggle cycles between true and false and raises StateChanged, while setting
 * State only updates the drawable.
 */
using System;
using JetBrains.Annotations;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Android.Widget;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.IndeterminateCheckBox")]
    public class IndeterminateCheckBox : AppCompatCheckBox, CompoundButton.IOnCheckedChangeListener
    {
        private bool? _state;

        /// <summary>
        /// Both constructors call Init, so instances created from Java also start unchecked and
        /// listen for their own toggles.
        /// </summary>
        protected IndeterminateCheckBox(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Init();
        }

        public IndeterminateCheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        [CanBeNull, UsedImplicitly]
        public bool? State
        {
            get => _state;
            set
            {
                _state = value;
                UpdateButton();
            }
        }

        /// <summary>
        /// The new state is computed from _state, not from isChecked. Toggling from null gives
        /// false, false gives true, and true gives false. Null can be reached only through the
        /// State setter.
        /// </summary>
        public void OnCheckedChanged(CompoundButton buttonView, bool isChecked)
        {
            _state = _state switch
            {
                null => false,
                false => true,
                true => false
            };

            UpdateButton();

            // Only user toggles reach this; assigning State raises no event.
            StateChanged.Raise(null);
        }

        [CanBeNull, UsedImplicitly]
        public event EventHandler StateChanged;

        private void Init()
        {
            // Starts at false, not null.
            _state = false;
            UpdateButton();
            SetOnCheckedChangeListener(this);
        }

        private void UpdateButton()
        {
            var buttonId = _state switch
            {
                null     => Resource.Drawable.checkbox_intermediate,
                false    => Resource.Drawable.checkbox_unchecked,
                true     => Resource.Drawable.checkbox_checked
            };

            SetButtonDrawable(buttonId);
        }
    }
}

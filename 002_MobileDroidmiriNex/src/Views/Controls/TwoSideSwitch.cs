/*
 * Shows a radio button on each side of a switch, with the switch's checked state as the single
 * source of truth. When the switch is off the left radio is checked, and when it is on the right
 * one is. Clicking either radio sets the switch, and its CheckedChange handler re-syncs the radios
 * and raises IsHighlightingRightOptionChanged. Handlers are attached only while the view is in a
 * window.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Widget;
using Mobile.Droid.miriNex.Extensions;
using CompoundButton = Android.Widget.CompoundButton;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.TwoSideSwitch")]
    public class TwoSideSwitch : LinearLayout
    {
        private readonly RadioButton _leftOptionView;
        private readonly RadioButton _rightOptionView;
        private readonly SwitchCompat _switch;

        public TwoSideSwitch(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // The attribute indices used below match the array order: 0 is the text appearance and
            // 1 is the switch padding. Both default to 0 when absent from the XML.
            using (var typedArray = context.ObtainUnsortedStyledAttributes(attrs,
                new[]
                {
                    Android.Resource.Attribute.TextAppearance,
                    Resource.Attribute.switchPadding
                }))
            {
                var textAppearance = typedArray.GetResourceId(0, 0);
                var switchPadding = (int) typedArray.GetDimension(1, 0);

                // Inflating with attach true makes the layout's children part of this view, so the
                // following FindViewById calls find them.
                LayoutInflater.From(context).Inflate(Resource.Layout.two_side_switch, this, true);
                _leftOptionView = FindViewById<RadioButton>(Resource.Id.leftOption);
                TextViewCompat.SetTextAppearance(_leftOptionView, textAppearance);

                _switch = FindViewById<SwitchCompat>(Resource.Id.switch_);
                // Only the start and end padding are replaced, and the existing top and bottom
                // padding are kept.
                _switch.SetPaddingRelative(switchPadding, _switch.PaddingTop,
                    switchPadding, _switch.PaddingBottom);

                _rightOptionView = FindViewById<RadioButton>(Resource.Id.rightOption);
                TextViewCompat.SetTextAppearance(_rightOptionView, textAppearance);

                // This initial sync is needed because no CheckedChange handler is attached yet
                // during construction.
                UpdateOptionsChecked();
            }
        }

        public string LeftOptionText
        {
            get => _leftOptionView.Text;
            set => _leftOptionView.Text = value;
        }

        public string RightOptionText
        {
            get => _rightOptionView.Text;
            set => _rightOptionView.Text = value;
        }

        /// <summary>
        /// Once attached, setting a different value fires CheckedChange, which updates the radios
        /// and raises the event. While detached, it changes only the switch.
        /// </summary>
        public bool IsHighlightingRightOption
        {
            get => _switch.Checked;
            set => _switch.Checked = value;
        }

        /// <summary>
        /// The getter reports only the switch's state, while the setter applies the value to all
        /// three child views.
        /// </summary>
        public override bool Enabled
        {
            get => _switch.Enabled;
            set
            {
                _switch.Enabled = value;
                _leftOptionView.Enabled = value;
                _rightOptionView.Enabled = value;
            }
        }
        
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            _leftOptionView.Click += OnOptionClicked;
            _switch.CheckedChange += SwitchCheckedChange;
            _rightOptionView.Click += OnOptionClicked;
        }

        protected override void OnDetachedFromWindow()
        {
            _leftOptionView.Click -= OnOptionClicked;
            _switch.CheckedChange -= SwitchCheckedChange;
            _rightOptionView.Click -= OnOptionClicked;
            
            base.OnDetachedFromWindow();
        }

        private void OnOptionClicked(object sender, EventArgs e)
        {
            // Clicking the side already selected assigns an unchanged value. For example, clicking
            // right while the switch is on triggers no CheckedChange and no event.
            IsHighlightingRightOption = sender == _rightOptionView;
        }

        private void SwitchCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            UpdateOptionsChecked();
            IsHighlightingRightOptionChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler IsHighlightingRightOptionChanged;

        /// <summary>
        /// Keeps exactly one radio checked, always the opposite of the other.
        /// </summary>
        private void UpdateOptionsChecked()
        {
            _leftOptionView.Checked = !_switch.Checked;
            _rightOptionView.Checked = _switch.Checked;
        }
    }
}

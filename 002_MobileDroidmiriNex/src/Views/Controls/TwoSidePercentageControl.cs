/*
 * A horizontal bar split into a loss side and a win side whose layout weights are the given
 * percentages, each side labelled with its value. The two setters are independent, so callers set
 * both, and the last one set decides divider visibility and colors.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.TwoSidePercentageControl")]
    public class TwoSidePercentageControl : LinearLayout
    {
        private readonly View _divider;
        private readonly LayoutParams _leftLayoutParams;
        private readonly FrameLayout _leftSide;
        private readonly TextView _leftSideText;
        private readonly LayoutParams _rightLayoutParams;
        private readonly FrameLayout _rightSide;
        private readonly TextView _rightSideText;

        public TwoSidePercentageControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(Resource.Layout.two_side_percentage_view, this, true);

            _divider = FindViewById<View>(Resource.Id.two_side_control_divider);
            _leftSide = FindViewById<FrameLayout>(Resource.Id.two_side_control_left_layout);
            _rightSide = FindViewById<FrameLayout>(Resource.Id.two_side_control_right_layout);
            _leftSideText = FindViewById<TextView>(Resource.Id.two_side_control_left_layout_text);
            _rightSideText = FindViewById<TextView>(Resource.Id.two_side_control_right_layout_text);

            // Kept so the setters can change weights directly; weights 30 and 70 split the
            // weighted space 30 to 70.
            _leftLayoutParams = _leftSide.LayoutParameters as LinearLayout.LayoutParams;
            _rightLayoutParams = _rightSide.LayoutParameters as LinearLayout.LayoutParams;
        }

        public int LeftPercentage
        {
            // Weight is a float, and the cast drops any fraction.
            get => (int)_leftLayoutParams.Weight;
            set
            {
                // At 0 or 100 one side fills the bar, so no divider is shown.
                _divider.Visibility = value == 0 || value == 100 ? ViewStates.Gone : ViewStates.Visible;

                // Example: Left = 100 paints the full loss color, but a following Right = 0 takes
                // the else branch and restores the normal loss color.
                if (value == 100)
                {
                    _leftSide.SetBackgroundResource(Resource.Color.px_loss_color_full);
                }
                else
                {
                    _leftSide.SetBackgroundResource(Resource.Color.px_loss_color);
                    _rightSide.SetBackgroundResource(Resource.Color.px_win_color);
                }

                _leftLayoutParams.Weight = value;
                _leftSideText.Text = $"{value}%";
                // A 0% side hides its label rather than showing "0%".
                _leftSideText.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public int RightPercentage
        {
            get => (int)_rightLayoutParams.Weight;
            set
            {
                _divider.Visibility = value == 0 || value == 100 ? ViewStates.Gone : ViewStates.Visible;

                if (value == 100)
                {
                    // Mirror of the left setter, using the full win color at 100.
                    _rightSide.SetBackgroundResource(Resource.Color.px_win_color_full);
                }
                else
                {
                    _leftSide.SetBackgroundResource(Resource.Color.px_loss_color);
                    _rightSide.SetBackgroundResource(Resource.Color.px_win_color);
                }

                _rightLayoutParams.Weight = value;
                _rightSideText.Text = $"{value}%";
                _rightSideText.Visibility = value == 0 ? ViewStates.Gone : ViewStates.Visible;
            }
        }
    }
}

/*
 * Custom layout that inflates a help button with a Lottie animation and a click area. On each
 * attach to a window it rewinds the animation, hides the click area and subscribes a touch
 * handler. StartHelpAnimation then shows the click area, plays the animation and removes that
 * handler again. Detaching from the window also removes the handler.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    [Register("ctrader.CopyHelpButtonView")]
    public class CopyHelpButtonView : ConstraintLayout
    {
        /// <summary>
        /// Inflating with this view as root and attachToRoot true makes the layout's children
        /// direct children of this ConstraintLayout, so the id lookups below find them.
        /// </summary>
        public CopyHelpButtonView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            LayoutInflater.From(context).Inflate(LayoutId, this, true);
        }

        private static int LayoutId => Resource.Layout.copy_help_button_view;
        
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            ResetHelpAnimation();
            StartHelpAnimation();
        }

        private void ResetHelpAnimation()
        {
            ClickArea.Visibility = ViewStates.Gone;
            HelpAnimationView.CancelAnimation();
            HelpAnimationView.Progress = 0;
            HelpActivationView.Touch += OnHelpActivationViewTouch;
        }

        private void OnHelpActivationViewTouch(object sender, TouchEventArgs e)
        {
            StartHelpAnimation();
        }

        private void StartHelpAnimation()
        {
            // If any of the three child views cannot be found, nothing is shown or played and the
            // touch handler stays subscribed.
            if (HelpAnimationView is null || HelpActivationView is null || !(ClickArea is View clickArea))
            {
                return;
            }
            clickArea.Visibility = ViewStates.Visible;
            HelpAnimationView.PlayAnimation();
            HelpActivationView.Touch -= OnHelpActivationViewTouch;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Ensures the handler added in ResetHelpAnimation is no longer subscribed once the
            // view leaves the window.
            HelpActivationView.Touch -= OnHelpActivationViewTouch;
        }

        private View HelpActivationView => FindViewById<View>(Resource.Id.helpActiovationView);
        private Com.Airbnb.Lottie.LottieAnimationView HelpAnimationView => FindViewById<Com.Airbnb.Lottie.LottieAnimationView>(Resource.Id.helpAnimationView);
        public View ClickArea => FindViewById<View>(Resource.Id.clickArea);
    }
}

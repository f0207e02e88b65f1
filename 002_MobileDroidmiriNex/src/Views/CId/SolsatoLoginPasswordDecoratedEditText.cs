/*
 * Adds a right-hand eye icon to the login edit text that switches the password between masked and
 * readable. On attach, the show icon is placed on the right and a touch handler is hooked onto the
 * inner EditText; detaching unhooks it. A finger lift inside the right padding area swaps both the
 * icon and the transformation method. The event is then passed on to the EditText's own touch
 * handling. Both icons are wrapped with the same side inset as the start icon.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("mirinex.SolsatoLoginPasswordDecoratedEditText")]
    public class SolsatoLoginPasswordDecoratedEditText : SolsatoLoginDecoratedEditText
    {
        /// <summary>
        /// Null after the JNI handle constructor; GetDrawable then uses the view's Context.
        /// </summary>
        private readonly Context _context;

        protected SolsatoLoginPasswordDecoratedEditText(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SolsatoLoginPasswordDecoratedEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Runs after the base has set the left icon; SetRightDrawable keeps that icon.
            SetShowPasswordIcon();
            EditText.Touch += ToggleShowPasswordIconOnIconTouched;
        }

        private void SetShowPasswordIcon()
        {
            var drawable = GetDrawable(Resource.Drawable.shared_control_password_show);
            SetRightDrawable(drawable);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            EditText.Touch -= ToggleShowPasswordIconOnIconTouched;
        }

        private void ToggleShowPasswordIconOnIconTouched(object sender, View.TouchEventArgs e)
        {
            // Non-Up actions and a missing right icon are left unhandled, so normal touch behavior
            // applies.
            if (EditText.GetCompoundDrawables()[2] == null || e.Event.Action != MotionEventActions.Up)
            {
                e.Handled = false;
                return;
            }

            // TotalPaddingRight includes the right drawable and its padding. For example, with
            // width 600 and TotalPaddingRight 80, lifts at x ≥ 520 toggle the icon.
            if (e.Event.GetX() >= EditText.Width - EditText.TotalPaddingRight)
            {
                ToggleShowPasswordIcon();
                e.Handled = true;
            }

            // The event is forwarded whether or not the icon was hit, so cursor placement and
            // focus still work.
            EditText.OnTouchEvent(e.Event);
        }

        private void ToggleShowPasswordIcon()
        {
            // When the text is masked, this switches to HideReturnsTransformationMethod, which
            // shows the characters, and sets the hide icon. Otherwise it restores masking and the
            // show icon.
            if (EditText.TransformationMethod is PasswordTransformationMethod)
            {
                var drawable = GetDrawable(Resource.Drawable.shared_control_password_hide);
                SetRightDrawable(drawable);

                SetPasswordIsHided();
            }
            else
            {
                var drawable = GetDrawable(Resource.Drawable.shared_control_password_show);
                SetRightDrawable(drawable);

                SetPasswordIsVisible();
            }
        }

        private void SetRightDrawable(Drawable drawable)
        {
            var drawables = EditText.GetCompoundDrawables();
            // Only the right slot is replaced; the left login icon and the top and bottom slots
            // are kept.
            EditText.SetCompoundDrawablesWithIntrinsicBounds(drawables[0], drawables[1], drawable, drawables[3]);
        }

        private Drawable GetDrawable(int resourceId)
        {
            int verticalPadding = 16.ToPixels().ToInt();
            var drawable = AndroidX.Core.Content.ContextCompat.GetDrawable(_context ?? Context, resourceId);
            drawable = new InsetDrawable(drawable, verticalPadding, 0, verticalPadding, 0);
            return drawable;
        }

        private void SetPasswordIsVisible()
        {
            EditText.TransformationMethod = new PasswordTransformationMethod();
        }

        private void SetPasswordIsHided()
        {
            EditText.TransformationMethod = new HideReturnsTransformationMethod();
        }
    }
}

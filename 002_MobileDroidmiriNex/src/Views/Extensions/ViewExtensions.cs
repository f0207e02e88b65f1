/*
 * General View helpers: click wiring, layout tweaks, alpha and visibility changes, a larger touch
 * area, hit-testing and a selectable background.
 */
using System;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Extensions;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ViewExtensions
    {
        /// <summary>
        /// The caller owns the returned listener and must dispose it to detach the click handler.
        /// </summary>
        public static ViewClickListener PrebindClick(this View view, IMobileCommand command) {
            return new ViewClickListener(view, command);
        }
        
        public static void UpdateGravity(this View view, GravityFlags gravityFlags) {
            // Replaces the layout params with new FrameLayout params. Only width, height and the
            // new gravity are carried over, so any other existing settings are not kept.
            view.LayoutParameters =  new FrameLayout.LayoutParams(view.LayoutParameters.Width, view.LayoutParameters.Height) {Gravity = gravityFlags};
        }

        public static void SetNonTransparent(this View view, Android.Content.Context context) {
            var value = new Android.Util.TypedValue();
            // The third argument resolves references, and the float stored in the dimension
            // resource becomes the alpha.
            context.Resources.GetValue(Resource.Dimension.one, value, true);
            view.Alpha = value.Float;
        }

        /// <summary>
        /// A fade-in: alpha starts at 0, the view is made visible, and then alpha is animated to 1.
        /// </summary>
        public static void SetVisible(this View view) {
            view.Alpha      = 0;
            view.Visibility = true.ToViewState();
            view.Animate().Alpha(1);
        }

        /// <summary>
        /// Enlarges the touch area by installing a TouchDelegate on the parent. A parent holds a
        /// single TouchDelegate, so calling this for a second child replaces the first one. That is
        /// why only one view per parent can use it.
        /// </summary>
        public static void IncreaseTapableAreaForOnlyOneViewInParent(this View view, double extraTapAreaSizeInDiu) {
            EventHandler<View.LayoutChangeEventArgs> onLayoutChange = null;
            // Runs on layout changes until the first layout that has a parent and a non-empty hit
            // rect. After that it unsubscribes itself, so the area is fixed from that layout
            // onward.
            onLayoutChange = (sender, args) => {
                int extraTapAreaSizeInPixels = extraTapAreaSizeInDiu.ToPixels().ToInt();

                var parent = (View)view.Parent;
                if (parent == null) return;
                
                var hit = new Android.Graphics.Rect();
                view.GetHitRect(hit);
                // The hit rect is in the parent's coordinates. If the view has not been laid out
                // yet, the handler returns and waits for the next layout.
                if (hit.IsEmpty) return;

                // The rect grows by the same pixel amount on every side. If ToPixels gives 16, a
                // 40x40 rect at (100,100) becomes 72x72 at (84,84).
                hit.Left -= extraTapAreaSizeInPixels;
                hit.Top -= extraTapAreaSizeInPixels;
                hit.Right += extraTapAreaSizeInPixels;
                hit.Bottom += extraTapAreaSizeInPixels;

                parent.TouchDelegate = new TouchDelegate(hit, view);
                view.LayoutChange -= onLayoutChange;
            };
            view.LayoutChange += onLayoutChange;
        }

        /// <summary>
        /// Uses the event's raw coordinates, which are screen-based, so they match the on-screen
        /// rectangle used by ContainsPoint.
        /// </summary>
        public static bool IsTapped(this View view, MotionEvent motionEvent) => view.ContainsPoint(motionEvent.RawX, motionEvent.RawY);
        
        public static bool ContainsPoint(this View view, float x, float y) {
            // A new two-element array is made on each call to receive the view's screen location.
            int[] sharedLocationStorage =  new int[2];
            
            var rectangle = ViewPositionUtilities.GetViewRectangleOnScreen(view, sharedLocationStorage);
            // The float coordinates are truncated toward zero, so 10.7 becomes 10, and a value
            // outside the int range throws OverflowException because of checked.
            return rectangle.Contains(checked((int)x), checked((int)y));
        }

        public static bool IsTappedOutside(this View view, MotionEvent motionEvent) => view.IsTapped(motionEvent) == false;
        
        public static void AddRippleEffect(this View view) {
            // The view is made clickable and focusable so the selectable background can react to
            // presses.
            view.Focusable = true;
            view.Clickable = true;
            var outValue = new Android.Util.TypedValue();        
            // The selectable-item-background attribute is resolved from the application theme, and
            // its resource id becomes the view's background.
            ApplicationContext.Instance.Theme.NotNull().ResolveAttribute(Android.Resource.Attribute.SelectableItemBackground, outValue, true);
            view.SetBackgroundResource(outValue.ResourceId);
        }
    }
}

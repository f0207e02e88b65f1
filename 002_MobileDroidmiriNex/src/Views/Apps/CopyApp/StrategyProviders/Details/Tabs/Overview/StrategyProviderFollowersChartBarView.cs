/*
 * Draws one bar of a followers chart: a ConstraintLayout whose inner BarBody view is sized to a
 * percentage of the bar's own height. Setting Percent recomputes the body height at once. While
 * the view is attached, a LayoutChange handler also recomputes it when the bar's height changes.
 * Because of this handler, a percent that is set before the first layout, when the height is still
 * 0, is applied as soon as a real height exists.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Register("mirinex.StrategyProviderFollowersChartBarView")]
    public class StrategyProviderFollowersChartBarView : ConstraintLayout
    {
        /// <summary>
        /// Last nonzero height seen by the LayoutChange handler. It stays 0 until the first real
        /// layout.
        /// </summary>
        private int _cachedHeight;
        private int _percent;
        
        protected StrategyProviderFollowersChartBarView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        public StrategyProviderFollowersChartBarView(Context context) : base(context)
        {

        }

        /// <summary>
        /// Only this constructor inflates the bar layout. With the other constructors, BarBody is
        /// not found, and RefreshBarBodyHeight returns early.
        /// </summary>
        public StrategyProviderFollowersChartBarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            LayoutInflater.From(context).Inflate(LayoutId, this, true);
        }

        public StrategyProviderFollowersChartBarView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {

        }

        public int Percent
        {
            get => _percent;
            [UsedImplicitly]
            set
            {
                _percent = value;
                
                RefreshBarBodyHeight();
            }
        }
        
        public static int LayoutId { get; } = Resource.Layout.UC_StrategyProviderFollowersChatBarView;
        private View BarBody => FindViewById(Resource.Id.BarBody);

        /// <summary>
        /// A zero percent is drawn as 1, so an empty value still gives the body a small nonzero
        /// height on tall bars.
        /// </summary>
        private static int UseDefaultIfZero(int value) => value == 0
            ? 1
            : value;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            // The handler is added on attach and removed on detach, so a detached view holds no
            // subscription and a reattached one is not subscribed twice.
            LayoutChange += CacheAndRefreshBarBodyHeight;
        }
        
        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            LayoutChange -= CacheAndRefreshBarBodyHeight;
        }

        private void CacheAndRefreshBarBodyHeight(object sender, View.LayoutChangeEventArgs e)
        {
            // A height of 0 means the bar has not been laid out yet, so there is nothing to scale
            // against.
            if (Height == 0)
            {
                return;
            }

            // The check skips identical heights. Setting LayoutParameters in RefreshBarBodyHeight
            // triggers a new layout, and this check keeps that layout from causing another
            // refresh.
            if (Height == _cachedHeight)
            {
                return;
            }
            
            _cachedHeight = Height;

            RefreshBarBodyHeight();
        }

        private void RefreshBarBodyHeight()
        {
            if (Height == 0)
            {
                return;
            }
            
            if (BarBody == null)
            {
                return;
            }
            
            var percent = UseDefaultIfZero(Percent);
            // The integer division truncates. For a height of 240 and Percent 35, the result is
            // 240*35/100 = 84. For Percent 0, it becomes 1, giving 240/100 = 2. For a height of 50
            // and Percent 1, the result is 0.
            var percentFromHeight = Height * percent / 100;
            
            var barBodyParameters = BarBody.LayoutParameters ?? new LayoutParams(BarBody.LayoutParameters);
            barBodyParameters.Height = percentFromHeight;
            
            // The parameters are assigned back to the view rather than only mutated, so the view
            // picks up the new height on the next layout pass.
            BarBody.LayoutParameters = barBodyParameters;
        }
    }
}

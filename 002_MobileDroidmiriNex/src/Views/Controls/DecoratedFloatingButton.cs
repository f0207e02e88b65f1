/*
 * An extended floating action button whose background tint switches between two colour resources
 * according to Enabled. The constructors that take a Context build both tint lists in Init and
 * apply the one that matches the current state. After that, every Enabled assignment reapplies the
 * tint.
 */
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Content;
using Google.Android.Material.FloatingActionButton;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader." + nameof(DecoratedFloatingButton))]
    public class DecoratedFloatingButton : ExtendedFloatingActionButton
    {
        /// <summary>
        /// Each list uses a single empty state set, which matches every state, so each list holds
        /// one colour for all states.
        /// </summary>
        private ColorStateList _defaultBackgroundTintList;
        private ColorStateList _disabledBackgroundTintList;
        private bool _isBackgroundTintInitialized;

        /// <summary>
        /// Used when the runtime wraps an existing Java object. It skips Init, so the flag stays
        /// false and Enabled changes leave the tint alone.
        /// </summary>
        [UsedImplicitly]
        public DecoratedFloatingButton(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference,
            transfer)
        {
        }

        public DecoratedFloatingButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs,
            defStyleAttr)
        {
            Init();
        }

        public DecoratedFloatingButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init();
        }

        public DecoratedFloatingButton(Context context) : base(context)
        {
            Init();
        }

        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                base.Enabled = value;

                // Enabled can be set before Init has created the tint lists. The flag stops such a
                // call from assigning a list that does not exist yet.
                if (_isBackgroundTintInitialized)
                {
                    ApplyBackgroundColor();
                }
            }
        }

        private void Init()
        {
            var defaultColorInt = ContextCompat.GetColor(Context, Resource.Color.fab_pending_order_bg);
            _defaultBackgroundTintList =
                new ColorStateList(new[] {new int[] { }}, new[] {defaultColorInt});

            var disabledColorInt = ContextCompat.GetColor(Context, Resource.Color.fab_pending_order_bg_disabled);
            _disabledBackgroundTintList =
                new ColorStateList(new[] {new int[] { }}, new[] {disabledColorInt});

            ApplyBackgroundColor();

            // Set only after the first tint has been applied, so from this point on Enabled drives
            // the tint.
            _isBackgroundTintInitialized = true;
        }

        private void ApplyBackgroundColor()
        {
            BackgroundTintList = Enabled ? _defaultBackgroundTintList : _disabledBackgroundTintList;
        }
    }
}

// Stand-in for androidx.fragment.app.FragmentActivity: moves its fragments with its own lifecycle; back pops their back stack.
using System;
using Android.OS;
using Android.Runtime;
using FragmentState = AndroidX.Fragment.App.Fragment.FragmentState;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Android.App.Activity
    {
        private FragmentManager _fragmentManager;

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager => _fragmentManager ??= new FragmentManager(this);

        /// <summary>
        /// Only the fragment back stack is tried here; the library's activity goes through its
        /// OnBackPressedDispatcher, whose other callbacks can also take the press.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate())
            {
                base.OnBackPressed();
            }
        }

        internal override void PerformCreate(Bundle state)
        {
            base.PerformCreate(state);
            SupportFragmentManager.MoveHostTo(FragmentState.Created);
        }

        internal override void PerformStart()
        {
            base.PerformStart();
            SupportFragmentManager.MoveHostTo(FragmentState.Started);
        }

        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.MoveHostTo(FragmentState.Resumed);
        }

        internal override void PerformPause()
        {
            SupportFragmentManager.MoveHostTo(FragmentState.Started);
            base.PerformPause();
        }

        internal override void PerformStop()
        {
            SupportFragmentManager.MoveHostTo(FragmentState.ViewCreated);
            base.PerformStop();
        }

        internal override void PerformDestroy()
        {
            SupportFragmentManager.MoveHostTo(FragmentState.Initializing);
            base.PerformDestroy();
        }
    }
}

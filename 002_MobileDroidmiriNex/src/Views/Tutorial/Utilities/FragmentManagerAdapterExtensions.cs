/*
 * Looks up a view by id inside the fragment the back-stack adapter reports as its prospective top,
 * returning null whenever that fragment or its view is missing.
 */
using AndroidX.Fragment.App;
using Mobile.ViewModels.Services.Navigation.BackStack;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class FragmentManagerAdapterExtensions
    {
        public static T FindViewById<T>(this IBackStackViewsManagerAdapter fragmentManagerAdapter, int viewId) where T : global::Android.Views.View
        {
            // A top entry that is not a Fragment yields null rather than throwing.
            var fragment = fragmentManagerAdapter.ProspectiveTop as Fragment;
            if (fragment == null)
            {
                return null;
            }

            var view = fragment.View;
            if (view == null)
            {
                return null;
            }

            return view.FindViewById<T>(viewId);
        }
    }
}

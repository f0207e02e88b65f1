// Stand-in for androidx.asynclayoutinflater.view.AsyncLayoutInflater: only its callback interface is used.
using Android.Views;

namespace AndroidX.AsyncLayoutInflater.View
{
    public sealed class AsyncLayoutInflater : Java.Lang.Object
    {
        public interface IOnInflateFinishedListener
        {
            void OnInflateFinished(Android.Views.View view, int resid, ViewGroup parent);
        }
    }
}

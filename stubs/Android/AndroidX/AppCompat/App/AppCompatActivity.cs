// Stand-in for androidx.appcompat.app.AppCompatActivity.
using System;
using Android.Runtime;
using AndroidX.Fragment.App;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Adds no action bar or AppCompat delegate, both of which the library's AppCompatActivity
    /// provides.
    /// </summary>
    public class AppCompatActivity : FragmentActivity
    {
        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

/*
 * Activity base that swaps in a context carrying the app's chosen language and layout direction
 * before the activity attaches it, so right-to-left languages lay out mirrored.
 */
using Android.Content;
using Android.Runtime;
using AndroidX.AppCompat.App;
using IntPtr = System.IntPtr;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class RtlLanguageDirectionSupportActivity : AppCompatActivity
    {
        protected RtlLanguageDirectionSupportActivity(System.IntPtr ptr, JniHandleOwnership ownership) : base(ptr, ownership)
        {
        }
        
        protected RtlLanguageDirectionSupportActivity()
        {
        }
        
        protected override void AttachBaseContext(Android.Content.Context newBaseContext)
        {
            base.AttachBaseContext(RtlLanguageSupportAndroidContextWrapper.WrapIfNeeded(newBaseContext));
        }
    }
}

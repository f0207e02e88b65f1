// Stand-in for androidx.appcompat.app.AppCompatDelegate.
namespace AndroidX.AppCompat.App
{
    public abstract class AppCompatDelegate : Java.Lang.Object
    {
        /// <summary>
        /// This stub only stores the flag; in the library it lets vector drawables load from
        /// resources on older platforms.
        /// </summary>
        public static bool CompatVectorFromResourcesEnabled { get; set; }
    }
}

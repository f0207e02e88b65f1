// Stand-in for android.content.Context: the app's access to the stand-in device.
using System;
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";
        public const string NotificationService = "notification";
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string WindowService = "window";
        public const string LayoutInflaterService = "layout_inflater";

        protected Context()
        {
        }

        protected Context(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public virtual Resources Resources => Device.Resources;

        public virtual Context ApplicationContext => Device.Application;

        public virtual string PackageName => Device.PackageName;

        public virtual Looper MainLooper => Looper.MainLooper;

        public virtual Resources.Theme Theme => Resources.Theme.Default;

        public virtual PM.PackageManager PackageManager => Device.PackageManager;

        public virtual ContentResolver ContentResolver => Device.ContentResolver;

        public virtual Java.IO.File CacheDir => Device.CacheDir;

        public virtual Java.IO.File FilesDir => Device.FilesDir;

        /// <summary>
        /// The mode argument is ignored here, while Android uses it to set the access mode of the
        /// preferences file.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => DeviceSharedPreferences.Named(name);

        public Android.Graphics.Color GetColor(int id) => Resources.GetColor(id, Theme);

        public virtual Context CreateConfigurationContext(Configuration overrideConfiguration) => new ConfigurationContext(this, overrideConfiguration);

        public string GetString(int resId) => Resources.GetString(resId);

        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public TypedArray ObtainStyledAttributes(int[] attrs) => Theme.ObtainStyledAttributes(attrs);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) => Theme.ObtainStyledAttributes(set, attrs, 0, 0);

        public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => Theme.ObtainStyledAttributes(set, attrs, defStyleAttr, defStyleRes);

        public virtual Java.Lang.Object GetSystemService(string name) => Device.GetSystemService(this, name);

        public virtual void StartActivity(Intent intent) => Device.StartActivity(intent, null, -1);

        public virtual ComponentName StartService(Intent service) => Device.StartService(service);

        public virtual bool StopService(Intent name) => Device.StopService(name.ComponentType);

        public virtual void SendBroadcast(Intent intent) => Device.SendBroadcast(intent);
    }
}

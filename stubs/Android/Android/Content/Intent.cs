// Stand-in for android.content.Intent: an action, a target class, flags and extras.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
        public const string ExtraStream = "android.intent.extra.STREAM";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The context is ignored; the target is kept as a .NET type, not a package and class name.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        /// <summary>
        /// Categories are not copied here, unlike Android's copy constructor.
        /// </summary>
        public Intent(Intent source)
        {
            Action = source.Action;
            ComponentType = source.ComponentType;
            Flags = source.Flags;
            Type = source.Type;
            Package = source.Package;
            Data = source.Data;
            if (source.Extras != null)
            {
                Extras = new Bundle(source.Extras);
            }
        }

        public string Action { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public string Type { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        public string DataString => Data?.ToString();

        public string Package { get; private set; }

        public ICollection<string> Categories { get; private set; }

        public Bundle Extras { get; private set; }

        internal Type ComponentType { get; set; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var chooser = new Intent(ActionChooser);
            chooser.PutExtra(ExtraIntent, target);
            chooser.PutExtra(ExtraTitle, title);
            return chooser;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>
        /// Leaves any type in place here; Android's setData clears a type set earlier.
        /// </summary>
        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        /// <summary>
        /// Leaves any data in place here; Android's setType clears data set earlier.
        /// </summary>
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent AddCategory(string category)
        {
            Categories ??= new List<string>();
            Categories.Add(category);
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        /// <summary>
        /// Only an explicit target class resolves here, and the manager and flags are ignored;
        /// Android also matches implicit intents against intent filters.
        /// </summary>
        public PM.ActivityInfo ResolveActivityInfo(PM.PackageManager pm, int flags) => ComponentType == null ? null : new PM.ActivityInfo(ComponentType.FullName);

        public bool HasExtra(string name) => Extras?.ContainsKey(name) == true;

        public Intent PutExtra(string name, string value) => Put(name, value);

        public Intent PutExtra(string name, int value) => Put(name, value);

        public Intent PutExtra(string name, long value) => Put(name, value);

        public Intent PutExtra(string name, bool value) => Put(name, value);

        public Intent PutExtra(string name, IParcelable value) => Put(name, value);

        public string GetStringExtra(string name) => Extras?.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => Extras?.GetInt(name, defaultValue) ?? defaultValue;

        public long GetLongExtra(string name, long defaultValue) => Extras?.GetLong(name, defaultValue) ?? defaultValue;

        public bool GetBooleanExtra(string name, bool defaultValue) => Extras?.GetBoolean(name, defaultValue) ?? defaultValue;

        private Intent Put(string name, object value)
        {
            Extras ??= new Bundle();
            Extras.PutRaw(name, value);
            return this;
        }
    }
}

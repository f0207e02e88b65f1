// Stand-in for android.content.ComponentName.
namespace Android.Content
{
    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// No null check here, unlike Android, which throws when either name is null.
        /// </summary>
        public ComponentName(string package, string className)
        {
            PackageName = package;
            ClassName = className;
        }

        public string PackageName { get; }

        public string ClassName { get; }
    }
}

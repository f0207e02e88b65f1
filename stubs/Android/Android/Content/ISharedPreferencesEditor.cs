// Stand-in for android.content.SharedPreferences.Editor.
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// No PutStringSet here, unlike Android's SharedPreferences.Editor.
    /// </summary>
    public interface ISharedPreferencesEditor : IJavaObject
    {
        ISharedPreferencesEditor PutString(string key, string value);

        ISharedPreferencesEditor PutLong(string key, long value);

        ISharedPreferencesEditor PutInt(string key, int value);

        ISharedPreferencesEditor PutBoolean(string key, bool value);

        ISharedPreferencesEditor PutFloat(string key, float value);

        ISharedPreferencesEditor Remove(string key);

        ISharedPreferencesEditor Clear();

        bool Commit();

        void Apply();
    }
}

// Stand-in for android.content.SharedPreferences.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// No GetStringSet or change-listener methods here, unlike Android's SharedPreferences.
    /// </summary>
    public interface ISharedPreferences : IJavaObject
    {
        IDictionary<string, object> All { get; }

        bool Contains(string key);

        string GetString(string key, string defValue);

        long GetLong(string key, long defValue);

        int GetInt(string key, int defValue);

        bool GetBoolean(string key, bool defValue);

        float GetFloat(string key, float defValue);

        ISharedPreferencesEditor Edit();
    }
}

/*
 * Gives callers an Android shared preferences store, looked up by name and file creation mode.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Persistence;

using Android.Content;
using Android.Runtime;

public interface IDroidSharedPreferencesProvider
{
    ISharedPreferences GetSharedPreferences(string name, [GeneratedEnum] FileCreationMode mode);
}

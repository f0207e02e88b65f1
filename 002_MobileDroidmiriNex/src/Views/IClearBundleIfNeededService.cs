/*
 * An asynchronously initialized service that decides for a given Bundle whether to clear it and
 * returns a flag.
 */
namespace Mobile.Droid.miriNex.Views;

using Android.OS;
using Common.Domain.Async;

public interface IClearBundleIfNeededService : IAsyncInitializationObject
{
    bool ClearIfNeeded(Bundle bundle);
}

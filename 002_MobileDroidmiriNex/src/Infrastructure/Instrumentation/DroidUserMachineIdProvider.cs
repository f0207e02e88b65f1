/*
 * Supplies the user machine id by reading Android's Settings.Secure ANDROID_ID once at
 * construction. Every later read of Id returns that cached string.
 */
using Android.Provider;
using Core.Framework.Extension.Application.Instrumentation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation
{
    public class DroidUserMachineIdProvider : IUserMachineIdProvider
    {
        public DroidUserMachineIdProvider(IDroidApplication droidApplication)
        {
            Id = Settings.Secure.GetString(droidApplication.ContentResolver, Settings.Secure.AndroidId)!;
        }

        public string Id { get; }
    }
}

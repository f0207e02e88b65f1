/*
 * Only one shared instance exists, reachable through Instance because the constructor is private,
 * and its app mode is always Mobile.
 */
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidDeviceInfoProvider : IDeviceInfoProvider
    {
        public static readonly DroidDeviceInfoProvider Instance = new DroidDeviceInfoProvider();

        private DroidDeviceInfoProvider()
        {
        }

        public AppMode AppMode => AppMode.Mobile;
    }
}

/*
 * Device form the app runs in, as reported by IDeviceInfoProvider.AppMode.
 */
namespace Common.Domain.Application.Configuration
{
    public enum AppMode
    {
        Phone,
        TabletOrDesktop,
        Mobile
    }
}

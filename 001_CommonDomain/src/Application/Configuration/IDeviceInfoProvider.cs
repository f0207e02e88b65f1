/*
 * Reports the AppMode the app runs in.
 */
namespace Common.Domain.Application.Configuration
{
    public interface IDeviceInfoProvider
    {
        AppMode AppMode { get; }
    }
}

// Stand-in for Xamarin.Essentials' PermissionStatus.
namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Disabled,
        Granted,
        Restricted
    }
}

/*
 * Names the connectivity callbacks, with one value for each method of
 * IDroidConnectivityInfoLogger, Reset included.
 */
namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public enum DroidConnectivityCallbackKind
    {
        OnAvailable,
        OnBlockedStatusChanged,
        OnCapabilitiesChanged,
        OnLinkPropertiesChanged,
        OnLosing,
        OnLost,
        OnUnavailable,
        Reset
    }
}

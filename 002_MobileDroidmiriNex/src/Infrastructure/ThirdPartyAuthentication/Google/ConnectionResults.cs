/*
 * Names Google Play services connection result codes, so an integer code can be cast to a readable
 * member.
 */
namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google;

using System.ComponentModel;

[Description(@"https://developers.google.com/android/reference/com/google/android/gms/common/ConnectionResult")]
public enum ConnectionResults
{
    ServiceMissing = 1,
    ServiceVersionUpdateRequired = 2,
    ServiceDisabled = 3,
    SignInRequired = 4,
    InvalidAccount = 5,
    ResolutionRequired = 6,
    NetworkError = 7,
    InternalError = 8,
    ServiceInvalid = 9,
    DeveloperError = 10,
    LicenseCheckFailed = 11,
    /// <summary>
    /// No member has the value 0 or 12, so casting either gives an unnamed value that ToString
    /// prints as the number.
    /// </summary>
    Canceled = 13,
    Timeout = 14,
    Interrupted = 15,
    ApiUnavailable = 16,
    SignInFailed = 17,
    ServiceUpdating = 18,
    ServiceMissingPermission = 19,
    RestrictedProfile = 20
}

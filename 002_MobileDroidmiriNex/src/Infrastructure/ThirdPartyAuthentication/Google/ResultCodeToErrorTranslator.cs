/*
 * Turns a Google sign-in result code into an app Error. When the code is a defined
 * ConnectionResults value, its description is logged. NetworkError becomes OauthConnectionError
 * and Canceled becomes RequestCanceledError. Every other code becomes a GoogleApiError with the
 * raw code, except UnknownStatusCode, which is also treated as a cancellation.
 */
using System.Collections.Generic;
using Common.Domain.CId.ThirdPartyAuthentication;
using Common.Domain.Connection;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Infrastructure.ThirdPartyAuthentication.Google
{
    public static class ResultCodeToErrorTranslator
    {
        /// <summary>
        /// Log entries from this class appear under GoogleTokenReceiver's name, not this class's.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(GoogleTokenReceiver));
        /// <summary>
        /// Translate looks up every defined ConnectionResults value in this table before mapping
        /// it. A defined value that is missing here therefore throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ConnectionResults, string> _connectionResultDescriptions = new Dictionary<ConnectionResults, string>
        {
            {ConnectionResults.ApiUnavailable, "One of the API components you attempted to connect to is not available"},
            {ConnectionResults.Canceled, "The connection was canceled"},
            {ConnectionResults.DeveloperError, "The application is misconfigured"},
            {ConnectionResults.InternalError, "An internal error occurred"},
            {ConnectionResults.Interrupted, "An interrupt occurred while waiting for the connection complete."},
            {ConnectionResults.InvalidAccount, "The client attempted to connect to the service with an invalid account name specified"},
            {ConnectionResults.LicenseCheckFailed, "The application is not licensed to the user"},
            {ConnectionResults.NetworkError, "A network error occurred"},
            {ConnectionResults.ResolutionRequired, "Completing the connection requires some form of resolution"},
            {ConnectionResults.RestrictedProfile, "The current user profile is restricted and cannot use authenticated features"},
            {ConnectionResults.ServiceDisabled, "The installed version of Google Play services has been disabled on this device"},
            {ConnectionResults.ServiceInvalid, "The version of the Google Play services installed on this device is not authentic"},
            {ConnectionResults.ServiceMissing, "Google Play services is missing on this device"},
            {ConnectionResults.ServiceMissingPermission, "Google Play service doesn't have one or more required permissions"},
            {ConnectionResults.ServiceUpdating, "Google Play service is currently being updated on this device"},
            {ConnectionResults.ServiceVersionUpdateRequired, "The installed version of Google Play services is out of date"},
            {ConnectionResults.SignInFailed, "The client attempted to connect to the service but the user is not signed in"},
            {ConnectionResults.SignInRequired, "The client attempted to connect to the service but the user is not signed in"},
            {ConnectionResults.Timeout, "The timeout was exceeded while waiting for the connection to complete"},
        };

        private const int UnknownStatusCode = 12501;

        public static Error Translate(int connectionResultCode)
        {
            if (System.Enum.IsDefined(typeof(ConnectionResults), connectionResultCode))
            {
                var errorCode = (ConnectionResults)connectionResultCode;

                _logger.Info(_connectionResultDescriptions[errorCode]);

                if (errorCode == ConnectionResults.NetworkError)
                {
                    return new OauthConnectionError();
                }

                if (errorCode == ConnectionResults.Canceled)
                {
                    return new RequestCanceledError();
                }
            }

            // A defined code that is neither NetworkError nor Canceled, such as Timeout, falls
            // through to here and becomes a GoogleApiError with the same code. An undefined code
            // equal to UnknownStatusCode becomes RequestCanceledError instead.
            return connectionResultCode == UnknownStatusCode
                ? (Error)new RequestCanceledError()
                : new GoogleApiError(connectionResultCode);
        }
    }
}

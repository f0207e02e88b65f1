/*
 * Sends the user's language or time zone shift to the server over the copy trading connection.
 * Once the server accepts, it writes the same value into the profile the identity manager holds,
 * so the app sees it without reloading. The profile is changed only when the request succeeds and
 * the signed-in user is a CIdUserProfile.
 */
using System;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Account
{
    /// <summary>
    /// Saves the signed-in user's preferred language and time zone shift in the identity service's profile, and in
    /// the profile the app holds; ready while the user is signed in.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICidProfileUpdateService))]
    public sealed class CidProfileUpdateService : ReadyStatusWrapper, ICidProfileUpdateService
    {
        private readonly CopyTradingConnection _connection;
        private readonly ICIdLoggedInUserService _loggedInUserService;

        public CidProfileUpdateService(CopyTradingConnection connection, ICIdMainConnectionManager connectionManager)
            : base(connection)
        {
            _connection = connection;
            // Only the manager's signed-in user is read here.
            _loggedInUserService = connectionManager;
        }

        public async Task<bool> SavePreferredLanguageToCidAsync(string languageTwoLetterCode, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("SetPreferredLanguage", new { language = languageTwoLetterCode }, cancellationToken);
            // Skipped when no one is signed in; the returned flag still tells whether the server
            // saved the value.
            if (result.Succeed && _loggedInUserService.LoggedInUser is CIdUserProfile profile)
            {
                profile.PreferredLanguage = languageTwoLetterCode;
            }

            return result.Succeed;
        }

        public async void SaveUserTimezoneShiftAsync(TimeSpan timezoneShift, IPublicCancellationToken cancellationToken)
        {
            // Sent as whole minutes, cut toward zero: a shift of 5 h 30 min goes as 330 and one of
            // 90 seconds as 1, while the profile keeps the full TimeSpan.
            RequestResult<JsonElement> result = await _connection.SendAsync("SetTimezoneShift", new { minutes = (int)timezoneShift.TotalMinutes }, cancellationToken);
            if (result.Succeed && _loggedInUserService.LoggedInUser is CIdUserProfile profile)
            {
                profile.TimezoneShift = timezoneShift;
            }
        }
    }
}

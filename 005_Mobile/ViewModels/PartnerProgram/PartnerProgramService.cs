using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PartnerProgram
{
    /// <summary>
    /// The signed-in user's partner program on the server: referral link, referrals, rewarded deals, reward transactions, partnership request.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(PartnerProgramService))]
    public class PartnerProgramService
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        private readonly ServerConnection _connection;
        private readonly ICIdLoggedInUserService _loggedInUserService;
        private readonly IBuildConfiguration _buildConfiguration;

        public PartnerProgramService(ServerConnection connection, ICIdLoggedInUserService loggedInUserService, IBuildConfiguration buildConfiguration)
        {
            _connection = connection;
            _loggedInUserService = loggedInUserService;
            _buildConfiguration = buildConfiguration;
        }

        /// <summary>The link that brings new users to the signed-in one, or null without a base address or a user.</summary>
        public string ReferralLink
        {
            get
            {
                string urlBase = _buildConfiguration.PartnerInfo?.ReferalUrlBase;
                long? userId = _loggedInUserService.LoggedInUser?.UserId;
                return string.IsNullOrEmpty(urlBase) || userId == null ? null : $"{urlBase.TrimEnd('/')}/?referrer={userId}";
            }
        }

        /// <summary>Reads the list the server gives under the request's name; a server error becomes an exception.</summary>
        public async Task<T[]> GetListAsync<T>(string requestType, string listName)
        {
            JsonElement response = await SendAsync(requestType);
            return response.TryGetProperty(listName, out JsonElement list) ? list.Deserialize<T[]>(Options) : Array.Empty<T>();
        }

        public Task RequestPartnershipAsync() => SendAsync("RequestPartnership");

        /// <summary>Whether the user's request to become a partner is being reviewed (the server's status "Requested").</summary>
        public async Task<bool> IsRequestUnderReviewAsync() => (await SendAsync("GetPartnerStatus")).GetProperty("status").GetString() == "Requested";

        private async Task<JsonElement> SendAsync(string requestType)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync(requestType,
                new { authToken = _loggedInUserService.LoggedInUser?.AuthToken }, CancellationToken.None);
            return result.Succeed ? result.Response : throw new InvalidOperationException(result.Error?.Description ?? result.Error?.ErrorCode);
        }
    }
}

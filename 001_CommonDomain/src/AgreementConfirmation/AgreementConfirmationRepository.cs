/*
 * Keeps the list of agreement types the server still wants confirmed. Every readiness change of
 * the connection clears the list and, if the connection is ready, loads it again. Confirming
 * removes a type locally only after the server accepts it, then raises Confirmed. The ready flag
 * stays false from each reset until a load succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.AgreementConfirmation
{
    /// <summary>
    /// The agreements the signed-in user has yet to confirm, asked from the server at each sign-in; ready once they are known.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAgreementConfirmationRepository))]
    public sealed class AgreementConfirmationRepository : ReadyStatusProviderBase, IAgreementConfirmationRepository
    {
        private readonly CopyTradingConnection _connection;
        private AgreementType[] _unconfirmed = Array.Empty<AgreementType>();

        public AgreementConfirmationRepository(CopyTradingConnection connection)
        {
            _connection = connection;
            // Hooked before the first Reload, so no readiness change is missed, and a new sign-in
            // never sees the previous session's list.
            _connection.IsReadyChanged += Reload;
            Reload();
        }

        public event Action Confirmed;

        public IEnumerable<AgreementType> GetAgreementsForConfirmation()
        {
            return _unconfirmed;
        }

        public async Task ConfirmAgreementAsync(AgreementType agreementType, IPublicCancellationToken cancellationToken)
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("ConfirmAgreement", new { agreementType = agreementType.ToString() }, cancellationToken);
            if (result.Succeed)
            {
                // A refused request leaves the list as it is and raises nothing.
                _unconfirmed = _unconfirmed.Where(a => a != agreementType).ToArray();
                Confirmed?.Invoke();
            }
        }

        private void Reload()
        {
            // A failed load leaves the repository not ready with an empty list until the
            // connection's readiness changes again.
            IsReady = false;
            _unconfirmed = Array.Empty<AgreementType>();
            if (_connection.IsReady)
            {
                _ = LoadAsync();
            }
        }

        private async Task LoadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetUnconfirmedAgreements", null, PublicCancellationToken.None);
            // A reply that arrives after the connection dropped is ignored, so a list from the old
            // session is not published.
            if (!result.Succeed || !_connection.IsReady)
            {
                return;
            }

            // Names that AgreementType does not parse are dropped instead of failing the whole
            // load.
            _unconfirmed = result.Response.GetProperty("agreements").EnumerateArray()
                .Select(item => Enum.TryParse(item.GetString(), out AgreementType type) ? type : (AgreementType?)null)
                .Where(type => type.HasValue)
                .Select(type => type.Value)
                .ToArray();
            IsReady = true;
        }
    }
}

/*
 * Keeps the user's trading accounts in memory from GetAccounts replies sent through
 * CopyTradingConnection. Every trigger starts ReloadAsync without awaiting it. A successful reply
 * replaces the list, reusing known account objects, then marks the repository ready and raises
 * AccountUpdated. When the connection loses readiness, the list is emptied, readiness cleared and
 * AccountUpdated raised as well.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Account.Events;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>
    /// The user's trading accounts, loaded when the user signs in, when the user creates one and again after each
    /// load of the copyings (money moves between them), forgotten when the user signs out; an account keeps its
    /// object across loads.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IParentAccountsRepository))]
    public class ParentAccountsRepository : ReadyStatusProviderBase, IParentAccountsRepository
    {
        private readonly CopyTradingConnection _connection;
        /// <summary>
        /// Replaced wholesale, never changed in place, so a list already handed out through
        /// Accounts is never altered under its holder.
        /// </summary>
        private List<CIdTraderAccount> _accounts = new List<CIdTraderAccount>();

        public ParentAccountsRepository(CopyTradingConnection connection, FollowerRepository followerRepository, IAccountCreatedEventSource accountCreatedEventSource)
        {
            _connection = connection;
            _connection.Ready += () => _ = ReloadAsync();
            _connection.NotReady += Forget;
            followerRepository.Reloaded += () => _ = ReloadAsync();
            accountCreatedEventSource.AccountCreated += args => _ = ReloadAsync();
            // Covers a connection that was already ready before this repository was built, whose
            // Ready event has already passed.
            if (_connection.IsReady)
            {
                _ = ReloadAsync();
            }
        }

        public event Action AccountUpdated;

        public IReadOnlyList<ICIdTraderAccount> Accounts => _accounts;

        public ICIdTraderAccount FindParentAccount(IFollower follower)
        {
            // Matches on TraderId from the follower's parent parameters; the result is null when
            // no loaded account matches.
            long? parentId = follower.ParentAccountParameters?.TraderId;
            return _accounts.FirstOrDefault(a => a.TraderId == parentId);
        }

        private void Forget()
        {
            _accounts = new List<CIdTraderAccount>();
            IsReady = false;
            AccountUpdated?.Invoke();
        }

        private async Task ReloadAsync()
        {
            // A failed request leaves the previous list and readiness untouched.
            RequestResult<JsonElement> result = await _connection.SendAsync("GetAccounts", null, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                return;
            }

            CIdTraderAccount[] loaded = result.Response.GetProperty("accounts").Deserialize<CIdTraderAccount[]>(CopyTradingConnection.Options);
            var accounts = new List<CIdTraderAccount>();
            foreach (CIdTraderAccount account in loaded)
            {
                // A known account, matched by CtidTraderAccountId, takes the new data and keeps
                // its object, so references held elsewhere stay current; accounts missing from the
                // reply are dropped.
                CIdTraderAccount known = _accounts.FirstOrDefault(a => a.CtidTraderAccountId == account.CtidTraderAccountId);
                known?.UpdateFrom(account);
                accounts.Add(known ?? account);
            }

            _accounts = accounts;
            IsReady = true;
            AccountUpdated?.Invoke();
        }
    }
}

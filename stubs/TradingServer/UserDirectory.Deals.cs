// Stand-in for the trading server's booking of closed deals: each deal's realized P&L goes into its account's balance.
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed partial class UserDirectory
    {
        private long _lastBalanceVersion;

        /// <summary>
        /// Adds a closed deal's P&amp;L (a loss when negative), in the account's deposit currency, to the account's balance;
        /// answers the balance and its version, which grows with each deal booked.
        /// </summary>
        public JsonObject BookDealProfit(string authToken, long accountId, decimal profit)
        {
            lock (_sync)
            {
                Account account = SessionOf(authToken).User.Accounts.FirstOrDefault(a => a.Id == accountId)
                    ?? throw new RequestFailedException("AccountNotFound", "No such trading account");
                account.Balance += profit;
                return new JsonObject { ["balance"] = account.Balance, ["balanceVersion"] = ++_lastBalanceVersion };
            }
        }
    }
}

// Stand-in for the trading server's record of each trading account's trading: its open positions, pending orders and closed
// deals, as the app last sent them, in memory.
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class TradingBooks
    {
        private readonly UserDirectory _users;
        private readonly Dictionary<long, JsonObject> _books = new Dictionary<long, JsonObject>();

        public TradingBooks(UserDirectory users)
        {
            _users = users;
        }

        /// <summary>The account's positions, orders and deals; none of each before the app sent any.</summary>
        public JsonObject Get(string authToken, long accountId)
        {
            CheckAccount(authToken, accountId);
            lock (_books)
            {
                return _books.TryGetValue(accountId, out JsonObject book)
                    ? (JsonObject)book.DeepClone()
                    : new JsonObject { ["positions"] = new JsonArray(), ["orders"] = new JsonArray(), ["deals"] = new JsonArray() };
            }
        }

        /// <summary>Keeps the account's positions, orders and deals in place of those kept before.</summary>
        public void Save(string authToken, long accountId, JsonObject book)
        {
            CheckAccount(authToken, accountId);
            if (book?["positions"] is not JsonArray || book["orders"] is not JsonArray || book["deals"] is not JsonArray)
            {
                throw new RequestFailedException("BadBook", "The book needs its positions, orders and deals");
            }

            lock (_books)
            {
                _books[accountId] = (JsonObject)book.DeepClone();
            }
        }

        private void CheckAccount(string authToken, long accountId)
        {
            if (!_users.HasAccount(authToken, accountId))
            {
                throw new RequestFailedException("AccountNotFound", "No such trading account");
            }
        }
    }
}

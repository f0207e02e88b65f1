/*
 * Runs deposit, withdrawal and chat requests end to end against a StandInServer started inside the
 * test, over a ServerConnection to the loopback address. Each test signs a user up first. The
 * authToken it gets back goes into every later payload, and each reply comes back as a
 * JsonElement.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Connection.Tasks;
using TradingServer;
using Xunit;

namespace CommonDomain.Tests
{
    public class DemoFundsAndChatServerTests
    {
        /// <summary>
        /// Fails the test when the reply is not a success, using the error code as the message, and
        /// returns the reply's JSON body.
        /// </summary>
        private static async Task<JsonElement> SendAsync(ServerConnection connection, string type, object payload)
        {
            RequestResult<JsonElement> result = await connection.SendAsync(type, payload, CancellationToken.None);
            Assert.True(result.Succeed, result.Error?.ErrorCode);
            return result.Response;
        }

        private static async Task<string> SignUpAsync(ServerConnection connection)
        {
            // The reply to SignUp is the new user, and its authToken is what every other request
            // uses to identify that user.
            JsonElement user = await SendAsync(connection, "SignUp", new { email = "trader@example.com", password = "s3cret" });
            return user.GetProperty("authToken").GetString();
        }

        [Fact]
        public async Task ADemoDepositRaisesTheBalanceAndAWithdrawalAboveItIsRefused()
        {
            // The server is built with port 0 and the real port is read from server.Port after
            // Start. The connection must therefore be opened only after Start has run.
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            string authToken = await SignUpAsync(connection);
            // Creates a demo account holding 1000 USD; the id of the new account is read from
            // ctidTraderAccountId.
            JsonElement account = await SendAsync(connection, "CreateAccount",
                new { authToken, isLive = false, depositCurrency = "USD", leverage = 100, balance = 1000m });
            long accountId = account.GetProperty("ctidTraderAccountId").GetInt64();

            // A deposit of 250.5 on 1000 should leave 1250.5. A withdrawal of 2000 is more than
            // that balance, so it is sent without the asserting helper and is expected to be
            // refused with NotEnoughMoney.
            JsonElement deposit = await SendAsync(connection, "DepositDemo", new { authToken, accountId, amount = 250.5m, comment = "top up" });
            RequestResult<JsonElement> withdrawal = await connection.SendAsync("WithdrawDemo",
                new { authToken, accountId, amount = 2000m, comment = (string)null }, CancellationToken.None);

            Assert.Equal(1250.5m, deposit.GetProperty("balance").GetDecimal());
            Assert.False(withdrawal.Succeed);
            Assert.Equal("NotEnoughMoney", withdrawal.Error.ErrorCode);
            // Listing the accounts again proves that the refused withdrawal left the balance at
            // 1250.5.
            JsonElement accounts = await SendAsync(connection, "GetAccounts", new { authToken });
            Assert.Equal(1250.5m, accounts.GetProperty("accounts")[0].GetProperty("balance").GetDecimal());
        }

        [Fact]
        public async Task AChatMessageWithAFileComesBackOnlyWithASession()
        {
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            string authToken = await SignUpAsync(connection);
            // The attachment travels as Base64 text and must come back exactly as it was sent.
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes("statement"));

            // The text is sent with spaces at both ends and is expected back trimmed to "Hello",
            // with "Trader" as the sender.
            await SendAsync(connection, "SendChatMessage", new { authToken, text = " Hello ", attachment = new { name = "statement.txt", content } });
            // The message just sent is taken to be the last one in the list.
            JsonElement last = (await SendAsync(connection, "GetChatMessages", new { authToken })).GetProperty("messages").EnumerateArray().Last();
            // A token that no session owns must be refused with InvalidToken.
            RequestResult<JsonElement> signedOut = await connection.SendAsync("GetChatMessages", new { authToken = "unknown" }, CancellationToken.None);

            Assert.Equal("Trader", last.GetProperty("sender").GetString());
            Assert.Equal("Hello", last.GetProperty("text").GetString());
            Assert.Equal(content, last.GetProperty("attachment").GetProperty("content").GetString());
            // The timestamp is converted to UTC before the comparison and must lie within a minute
            // of now.
            Assert.True(DateTime.UtcNow - last.GetProperty("createTimestamp").GetDateTime().ToUniversalTime() < TimeSpan.FromMinutes(1));
            Assert.Equal("InvalidToken", signedOut.Error.ErrorCode);
        }
    }
}

// Stand-in for the broker's identity server: its users and sign-in sessions, in memory. Each trading account takes the
// broker's stop-out level, a margin level in percent: the MIRINEX_STOP_OUT_LEVEL setting, else 50.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed partial class UserDirectory
    {
        private const decimal MaxDemoTransfer = 1000000000m;

        private readonly object _sync = new object();
        private readonly List<User> _users = new List<User>();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private long _nextUserId = 1000001;
        private long _nextAccountId = 7000001;
        private readonly decimal _stopOutLevel =
            decimal.TryParse(Environment.GetEnvironmentVariable("MIRINEX_STOP_OUT_LEVEL"), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal level)
            && level > 0m ? level : 50m;

        public JsonObject SignUp(string email, string password)
        {
            email = email?.Trim();
            if (string.IsNullOrEmpty(email) || !email.Contains('@') || email.Contains(' '))
            {
                throw new RequestFailedException("InvalidEmail", "Enter a valid e-mail address");
            }

            if (string.IsNullOrEmpty(password))
            {
                throw new RequestFailedException("InvalidPassword", "Enter a password");
            }

            lock (_sync)
            {
                if (FindByLogin(email) != null)
                {
                    throw new RequestFailedException("EmailAlreadyRegistered", "An account with this e-mail already exists");
                }

                return OpenSession(AddUser(email, password, null));
            }
        }

        public JsonObject SignIn(string login, string password)
        {
            lock (_sync)
            {
                User user = FindByLogin(login);
                if (user == null || user.Password == null || user.Password != password)
                {
                    throw new RequestFailedException("InvalidCredentials", "Wrong e-mail or password");
                }

                return OpenSession(user);
            }
        }

        public JsonObject SignInWithToken(string authToken, string reconnectToken)
        {
            lock (_sync)
            {
                if (authToken == null || !_sessions.TryGetValue(authToken, out Session session))
                {
                    session = _sessions.Values.FirstOrDefault(s => reconnectToken != null && s.ReconnectToken == reconnectToken);
                }

                return session != null
                    ? Describe(session)
                    : throw new RequestFailedException("InvalidToken", "The session has expired, sign in again");
            }
        }

        public JsonObject SignInWithExternalToken(string provider, string token)
        {
            if (string.IsNullOrEmpty(provider) || string.IsNullOrEmpty(token))
            {
                throw new RequestFailedException("InvalidToken", "No token of the sign-in provider");
            }

            string key = provider + ":" + token;
            lock (_sync)
            {
                User user = _users.FirstOrDefault(u => u.ExternalKey == key) ?? AddUser(null, null, key);
                return OpenSession(user);
            }
        }

        public void ResetPassword(string login)
        {
            lock (_sync)
            {
                if (FindByLogin(login)?.Email == null)
                {
                    throw new RequestFailedException("UserNotFound", "No account with this e-mail");
                }
            }
        }

        /// <summary>Keeps the user's time zone shift in the profile.</summary>
        public void SetTimezoneShift(string authToken, int minutes)
        {
            if (minutes < -12 * 60 || minutes > 14 * 60)
            {
                throw new RequestFailedException("InvalidTimezoneShift", "The shift lies outside UTC-12:00 to UTC+14:00");
            }

            lock (_sync)
            {
                SessionOf(authToken).User.TimezoneShiftMinutes = minutes;
            }
        }

        public void SetPreferredLanguage(string authToken, string language)
        {
            lock (_sync)
            {
                SessionOf(authToken).User.PreferredLanguage = language;
            }
        }

        public void SignOut(string authToken)
        {
            lock (_sync)
            {
                if (authToken == null || !_sessions.Remove(authToken))
                {
                    throw new RequestFailedException("InvalidToken", "Not signed in");
                }
            }
        }

        public JsonObject GetAccounts(string authToken)
        {
            lock (_sync)
            {
                var accounts = new JsonArray();
                foreach (Account account in SessionOf(authToken).User.Accounts)
                {
                    accounts.Add(Describe(account));
                }

                return new JsonObject { ["accounts"] = accounts };
            }
        }

        public JsonObject CreateAccount(string authToken, bool isLive, string depositCurrency, int leverage, decimal balance, string accountType, bool isSwapFree)
        {
            if (string.IsNullOrEmpty(depositCurrency) || depositCurrency.Length != 3 || leverage < 1 || balance < 0 || isLive && balance != 0)
            {
                throw new RequestFailedException("InvalidAccount", "Choose a currency, a leverage of at least 1 and no deposit for a live account");
            }

            accountType ??= "Hedged";
            if (accountType != "Hedged" && accountType != "Netted")
            {
                throw new RequestFailedException("InvalidAccount", "An account is hedged or netted");
            }

            lock (_sync)
            {
                User user = SessionOf(authToken).User;
                var account = new Account
                {
                    Id = _nextAccountId++,
                    IsLive = isLive,
                    DepositCurrency = depositCurrency.ToUpperInvariant(),
                    Leverage = leverage,
                    StopOutLevel = _stopOutLevel,
                    Balance = balance,
                    RegisteredUtc = DateTime.UtcNow,
                    AccountType = accountType,
                    IsSwapFree = isSwapFree
                };
                if (balance > 0)
                {
                    account.Transactions.Add(Transaction(balance, null, balance));
                }

                user.Accounts.Add(account);
                return Describe(account);
            }
        }

        /// <summary>Names the account as the user wants it shown; an empty name gives back the one the server makes.</summary>
        public JsonObject RenameAccount(string authToken, long accountId, string accountName)
        {
            accountName = accountName?.Trim();
            if (accountName?.Length > 40)
            {
                throw new RequestFailedException("InvalidName", "Enter a name of up to 40 characters");
            }

            lock (_sync)
            {
                Account account = AccountOf(authToken, accountId);
                account.Name = string.IsNullOrEmpty(accountName) ? null : accountName;
                return Describe(account);
            }
        }

        /// <summary>Hides the account from the user's lists, or shows it again.</summary>
        public JsonObject ToggleAccountHidden(string authToken, long accountId)
        {
            lock (_sync)
            {
                Account account = AccountOf(authToken, accountId);
                account.IsHidden = !account.IsHidden;
                return Describe(account);
            }
        }

        public JsonObject DepositDemo(string authToken, long accountId, decimal amount, string comment)
        {
            return ChangeDemoBalance(authToken, accountId, amount, comment, false);
        }

        public JsonObject WithdrawDemo(string authToken, long accountId, decimal amount, string comment)
        {
            return ChangeDemoBalance(authToken, accountId, amount, comment, true);
        }

        /// <summary>Takes an amount from the account into a copying (a negative amount gives it back).</summary>
        public void MoveCopyFunds(long userId, long accountId, decimal amount)
        {
            lock (_sync)
            {
                Account account = _users.First(u => u.Id == userId).Accounts.FirstOrDefault(a => a.Id == accountId)
                    ?? throw new RequestFailedException("AccountNotFound", "No such trading account");
                if (amount > account.Balance)
                {
                    throw new RequestFailedException("NotEnoughMoney", "The amount is more than the balance");
                }

                account.Balance -= amount;
            }
        }

        /// <summary>The account's deposits and withdrawals, oldest first.</summary>
        public JsonObject GetTransactions(string authToken, long accountId)
        {
            lock (_sync)
            {
                Account account = SessionOf(authToken).User.Accounts.FirstOrDefault(a => a.Id == accountId)
                    ?? throw new RequestFailedException("AccountNotFound", "No such trading account");
                return new JsonObject { ["transactions"] = new JsonArray(account.Transactions.Select(t => (JsonNode)t.DeepClone()).ToArray()) };
            }
        }

        /// <summary>Whether the account is one of the signed-in user's.</summary>
        public bool HasAccount(string authToken, long accountId)
        {
            lock (_sync)
            {
                return SessionOf(authToken).User.Accounts.Any(a => a.Id == accountId);
            }
        }

        /// <summary>The number of the user's first trading account, as its name shows it; none before he opens one.</summary>
        public long? FirstAccountNumberOf(long userId)
        {
            lock (_sync)
            {
                return _users.First(u => u.Id == userId).Accounts.FirstOrDefault()?.Id - 4000000;
            }
        }

        public long UserIdOf(string authToken)
        {
            lock (_sync)
            {
                return SessionOf(authToken).User.Id;
            }
        }

        private JsonObject ChangeDemoBalance(string authToken, long accountId, decimal amount, string comment, bool isWithdrawal)
        {
            if (amount <= 0 || amount > MaxDemoTransfer || decimal.Round(amount, 2) != amount)
            {
                throw new RequestFailedException("InvalidAmount", "Enter an amount above zero with at most two decimals");
            }

            if (comment?.Length > 500)
            {
                throw new RequestFailedException("InvalidComment", "The comment is too long");
            }

            lock (_sync)
            {
                Account account = SessionOf(authToken).User.Accounts.FirstOrDefault(a => a.Id == accountId)
                    ?? throw new RequestFailedException("AccountNotFound", "No such trading account");
                if (account.IsLive)
                {
                    throw new RequestFailedException("NotDemoAccount", "Only a demo account's funds can be changed here");
                }

                if (isWithdrawal && amount > account.Balance)
                {
                    throw new RequestFailedException("NotEnoughMoney", "The amount is more than the balance");
                }

                account.Balance += isWithdrawal ? -amount : amount;
                account.Transactions.Add(Transaction(isWithdrawal ? -amount : amount, comment, account.Balance));
                return new JsonObject { ["balance"] = account.Balance };
            }
        }

        /// <summary>A deposit or withdrawal with the account's balance after it, as booked.</summary>
        private static JsonObject Transaction(decimal amount, string comment, decimal balance)
        {
            return new JsonObject { ["timeUtc"] = DateTime.UtcNow, ["amount"] = amount, ["comment"] = comment, ["balance"] = balance };
        }

        private Account AccountOf(string authToken, long accountId)
        {
            return SessionOf(authToken).User.Accounts.FirstOrDefault(a => a.Id == accountId)
                ?? throw new RequestFailedException("AccountNotFound", "No such trading account");
        }

        private Session SessionOf(string authToken)
        {
            return authToken != null && _sessions.TryGetValue(authToken, out Session session)
                ? session
                : throw new RequestFailedException("InvalidToken", "Not signed in");
        }

        private static JsonObject Describe(Account account)
        {
            return new JsonObject
            {
                ["ctidTraderAccountId"] = account.Id,
                ["traderLogin"] = account.Id - 4000000,
                ["accountName"] = account.Name ?? (account.IsLive ? "Live " : "Demo ") + (account.Id - 4000000).ToString(CultureInfo.InvariantCulture),
                ["isHidden"] = account.IsHidden,
                ["isSwapFree"] = account.IsSwapFree,
                ["environment"] = account.IsLive ? "live" : "demo",
                ["isLive"] = account.IsLive,
                ["isOnline"] = true,
                ["balance"] = account.Balance,
                ["depositCurrency"] = account.DepositCurrency,
                ["depositCurrencyDigits"] = 2,
                ["leverage"] = account.Leverage,
                ["marginStopoutLevel"] = account.StopOutLevel,
                ["brokerName"] = "Elronex",
                ["brokerTitle"] = "Elronex",
                ["traderRegistrationTimestamp"] = account.RegisteredUtc,
                ["accountType"] = account.AccountType,
                ["accountStatus"] = "Active",
                ["accountAccessRights"] = "FullAccess"
            };
        }

        private User FindByLogin(string login)
        {
            login = login?.Trim();
            if (string.IsNullOrEmpty(login))
            {
                return null;
            }

            return long.TryParse(login, NumberStyles.None, CultureInfo.InvariantCulture, out long id)
                ? _users.FirstOrDefault(u => u.Id == id)
                : _users.FirstOrDefault(u => string.Equals(u.Email, login, StringComparison.OrdinalIgnoreCase));
        }

        private User AddUser(string email, string password, string externalKey)
        {
            var user = new User
            {
                Id = _nextUserId++,
                Email = email,
                Password = password,
                ExternalKey = externalKey,
                RegisteredUtc = DateTime.UtcNow
            };
            _users.Add(user);
            return user;
        }

        private JsonObject OpenSession(User user)
        {
            var session = new Session(Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"), user);
            _sessions[session.AuthToken] = session;
            return Describe(session);
        }

        private static JsonObject Describe(Session session)
        {
            User user = session.User;
            return new JsonObject
            {
                ["userId"] = user.Id,
                ["email"] = user.Email,
                ["nickname"] = user.Email?.Split('@')[0] ?? "trader" + user.Id.ToString(CultureInfo.InvariantCulture),
                ["registrationDateInUtc"] = user.RegisteredUtc,
                ["preferredLanguage"] = user.PreferredLanguage,
                ["timezoneShift"] = user.TimezoneShiftMinutes is int minutes ? TimeSpan.FromMinutes(minutes).ToString("c", CultureInfo.InvariantCulture) : null,
                ["isEmailConfirmed"] = user.IsEmailConfirmed,
                ["authToken"] = session.AuthToken,
                ["reconnectToken"] = session.ReconnectToken
            };
        }

        private sealed record Session(string AuthToken, string ReconnectToken, User User);

        private sealed class User
        {
            public long Id { get; set; }

            public string Email { get; set; }

            public string Password { get; set; }

            public string ExternalKey { get; set; }

            public DateTime RegisteredUtc { get; set; }

            public string PreferredLanguage { get; set; }

            public int? TimezoneShiftMinutes { get; set; }

            /// <summary>False from sign-up until the user opens the confirmation link the server mailed.</summary>
            public bool IsEmailConfirmed { get; set; }

            public List<Account> Accounts { get; } = new List<Account>();
        }

        private sealed class Account
        {
            public long Id { get; set; }

            public bool IsLive { get; set; }

            public string DepositCurrency { get; set; }

            public int Leverage { get; set; }

            public decimal StopOutLevel { get; set; }

            public decimal Balance { get; set; }

            public DateTime RegisteredUtc { get; set; }

            /// <summary>Hedged (positions of both sides per symbol) or Netted (one position per symbol).</summary>
            public string AccountType { get; set; } = "Hedged";

            public bool IsSwapFree { get; set; }

            /// <summary>The name the user gave; null for the one the server makes.</summary>
            public string Name { get; set; }

            public bool IsHidden { get; set; }

            /// <summary>Deposits (positive) and withdrawals (negative), each with the balance after it, oldest first.</summary>
            public List<JsonObject> Transactions { get; } = new List<JsonObject>();
        }
    }
}

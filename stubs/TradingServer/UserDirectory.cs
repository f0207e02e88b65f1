// Stand-in for the broker's identity server: its users and sign-in sessions, in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace TradingServer
{
    public sealed class UserDirectory
    {
        private readonly object _sync = new object();
        private readonly List<User> _users = new List<User>();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();
        private long _nextUserId = 1000001;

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
        }
    }
}

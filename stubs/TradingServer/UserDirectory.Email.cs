// Stand-in for the identity server's e-mail addresses: a user's e-mail stays unconfirmed from sign-up until the user
// opens the confirmation link the server mailed; the broker's console finds a user by e-mail.
using System;
using System.Collections.Generic;

namespace TradingServer
{
    public sealed partial class UserDirectory
    {
        private readonly Dictionary<string, User> _emailConfirmations = new Dictionary<string, User>();

        /// <summary>Makes the token of a confirmation link for the signed-in user's e-mail; answers the e-mail and the token.</summary>
        public (string Email, string Token) RequestEmailConfirmation(string authToken)
        {
            lock (_sync)
            {
                User user = SessionOf(authToken).User;
                if (user.Email == null)
                {
                    throw new RequestFailedException("NoEmail", "The user signed up with no e-mail");
                }

                if (user.IsEmailConfirmed)
                {
                    throw new RequestFailedException("EmailAlreadyConfirmed", "The e-mail is confirmed already");
                }

                string token = Guid.NewGuid().ToString("N");
                _emailConfirmations[token] = user;
                return (user.Email, token);
            }
        }

        /// <summary>Confirms the e-mail a link's token was made for; answers that e-mail, or null for a token the server never made.</summary>
        public string ConfirmEmail(string token)
        {
            lock (_sync)
            {
                if (token == null || !_emailConfirmations.Remove(token, out User user))
                {
                    return null;
                }

                user.IsEmailConfirmed = true;
                return user.Email;
            }
        }

        public long UserIdOfEmail(string email)
        {
            lock (_sync)
            {
                User user = FindByLogin(email);
                return user?.Email != null ? user.Id : throw new RequestFailedException("UserNotFound", $"No user with the e-mail {email}");
            }
        }
    }
}

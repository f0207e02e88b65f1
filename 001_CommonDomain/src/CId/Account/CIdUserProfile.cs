/*
 * Holds the signed-in user's profile as read from the identity server, including the auth token
 * that site links carry. The connection manager replaces it on sign-in, and other services change
 * single fields in place.
 */
using System;
using Common.Domain.CId.Account.InAppRules;

namespace Common.Domain.CId.Account
{
    /// <summary>
    /// Profile of the signed-in identity service user; Update takes the values of a newer copy.
    /// </summary>
    public class CIdUserProfile : ICIdUserProfile
    {
        public long UserId { get; set; }

        public string Email { get; set; }

        public string Nickname { get; set; }

        public string AuthToken { get; set; }

        public bool IsEmailConfirmed { get; set; }

        public DateTime RegistrationDateInUtc { get; set; }

        public string PreferredLanguage { get; set; }

        public TimeSpan? TimezoneShift { get; set; }

        public CIdUserProfileRibbonRule CIdUserProfileRibbonRule { get; set; }

        /// <summary>
        /// Copies every field, the auth token included, and takes the other's ribbon rule object by
        /// reference. Unlike the trader account, no change event is raised.
        /// </summary>
        public void Update(CIdUserProfile newProfile)
        {
            UserId = newProfile.UserId;
            Email = newProfile.Email;
            Nickname = newProfile.Nickname;
            AuthToken = newProfile.AuthToken;
            IsEmailConfirmed = newProfile.IsEmailConfirmed;
            RegistrationDateInUtc = newProfile.RegistrationDateInUtc;
            PreferredLanguage = newProfile.PreferredLanguage;
            TimezoneShift = newProfile.TimezoneShift;
            CIdUserProfileRibbonRule = newProfile.CIdUserProfileRibbonRule;
        }
    }
}

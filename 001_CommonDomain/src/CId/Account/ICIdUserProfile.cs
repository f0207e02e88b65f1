/*
 * User profile: id, email, nickname, auth token, email-confirmed flag, UTC registration date,
 * language, optional timezone shift and a ribbon rule. Update takes the concrete CIdUserProfile
 * class, not this interface.
 */
using Common.Domain.CId.Account.InAppRules;
using System;

namespace Common.Domain.CId.Account
{
    public interface ICIdUserProfile
    {
        long UserId { get; }
        string Email { get; }
        string Nickname { get; }
        string AuthToken { get; }
        bool IsEmailConfirmed { get; }
        DateTime RegistrationDateInUtc { get; }
        string PreferredLanguage { get; }
        TimeSpan? TimezoneShift { get; }
        CIdUserProfileRibbonRule CIdUserProfileRibbonRule { get; }

        void Update(CIdUserProfile newProfile);
    }
}

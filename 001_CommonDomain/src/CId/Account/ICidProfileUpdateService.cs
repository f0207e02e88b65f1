/*
 * Saves profile settings. The preferred language is passed as a two-letter code and returns an
 * awaitable success flag. The timezone shift is passed as a TimeSpan, and that call returns
 * nothing.
 */
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;
using System;
using System.Threading.Tasks;

namespace Common.Domain.CId.Account
{
    public interface ICidProfileUpdateService : IReadyStatusProvider
    {
        Task<bool> SavePreferredLanguageToCidAsync(string languageTwoLetterCode, IPublicCancellationToken cancellationToken);
        void SaveUserTimezoneShiftAsync(TimeSpan timezoneShift, IPublicCancellationToken cancellationToken);
    }
}

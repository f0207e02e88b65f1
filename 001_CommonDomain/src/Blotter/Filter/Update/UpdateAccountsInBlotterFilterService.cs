/*
 * Reconciles the account lists in the stored blotter filter with the accounts the account
 * repository reports, then submits any change as a partial filter update. It waits for the filter
 * repository, the account repository and the partial update service to be ready. It then adds
 * accounts the filter lacks to the enabled list, drops accounts no longer in the repository from
 * both lists, and skips the update when neither list changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter.Filter.Update
{
    [Export(typeof(IUpdateAccountsInBlotterFilterService))]
    public class UpdateAccountsInBlotterFilterService :
        IUpdateAccountsInBlotterFilterService
    {
        public UpdateAccountsInBlotterFilterService(
            IBlotterFilterRepository filterRepository,
            ILoginableLinkedAccountRepository accountRepository,
            Async.ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IBlotterFilterPartialUpdateService blotterFilterPartialUpdateService)
        {
            _filterRepository = filterRepository;
            _accountRepository = accountRepository;
            _blotterFilterPartialUpdateService = blotterFilterPartialUpdateService;
        }

        public async Task<bool> UpdateAccountsAsync(
            IPublicCancellationToken cancellationToken)
        {
            // All three readiness waits run together, and the filter and accounts are read only
            // after every one finishes.
            await Task.WhenAll(
                _filterRepository.ReadyAsync(cancellationToken),
                _accountRepository.ReadyAsync(cancellationToken),
                _blotterFilterPartialUpdateService.ReadyAsync(cancellationToken));

            var updatedFilter = _filterRepository.Filter;

            // Known accounts are the union of both lists, so an account in the disabled list is
            // not treated as missing and stays disabled.
            var currentAccounts = updatedFilter.EnabledAccounts
                .Concat(updatedFilter.DisabledAccounts)
                .ToArray();
            
            var allAccounts = _accountRepository.Accounts;
            
            var addMissingAccounts = allAccounts.Except(currentAccounts).ToArray();
            
            var removeExtraAccounts = currentAccounts.Except(allAccounts).ToArray();

            // Worked example: enabled {A, B}, disabled {C} and repository {A, C, D} give missing
            // {D} and extra {B}, so enabled becomes {A, D} and disabled stays {C}. Except also
            // removes duplicates and matches accounts by their default equality.
            var enabledAccounts = updatedFilter.EnabledAccounts
                .Concat(addMissingAccounts)
                .Except(removeExtraAccounts)
                .ToArray();

            var disabledAccounts = updatedFilter.DisabledAccounts
                .Except(removeExtraAccounts)
                .ToArray();

            // When nothing changed, the method returns true without calling the service, so an
            // unchanged filter counts as success.
            if (
                AreAccountsTheSame(enabledAccounts, updatedFilter.EnabledAccounts) &&
                AreAccountsTheSame(disabledAccounts, updatedFilter.DisabledAccounts))
            {
                return true;
            }

            // Only the two account lists are set, and the other fields stay null so the rest of
            // the filter is kept.
            var request = new PartialUpdateFilterRequest(
                enabledAccounts: enabledAccounts,
                disabledAccounts: disabledAccounts);

            _logger.Info("Before UpdateFilterAsync(...)");
            return await _blotterFilterPartialUpdateService.UpdateFilterAsync(request, cancellationToken);
        }

        /// <summary>
        /// Two lists are the same when their counts are equal and their sequences are equal after
        /// sorting both by TraderLogin, so a difference in order alone does not trigger an update.
        /// </summary>
        private static bool AreAccountsTheSame(
            IReadOnlyCollection<ICIdTraderAccount> leftItems,
            IReadOnlyCollection<ICIdTraderAccount> rightItems)
        {
            return
                leftItems.Count == rightItems.Count &&
                rightItems.OrderBy(i => i.TraderLogin).SequenceEqual(leftItems.OrderBy(i => i.TraderLogin));
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UpdateAccountsInBlotterFilterService));
        private readonly ILoginableLinkedAccountRepository _accountRepository;
        private readonly IBlotterFilterPartialUpdateService _blotterFilterPartialUpdateService;
        private readonly IBlotterFilterRepository _filterRepository;
    }
}

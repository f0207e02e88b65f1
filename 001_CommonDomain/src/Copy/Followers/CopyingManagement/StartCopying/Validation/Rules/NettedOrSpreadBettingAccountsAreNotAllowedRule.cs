/*
 * Start-copy check that accepts only accounts whose AccountType is Hedged. It watches the selected
 * account provider alone, so choosing another account raises Updated.
 */
using Common.Domain.Account;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.PlantStatuses;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Only hedged accounts can copy.
    /// </summary>
    public sealed class NettedOrSpreadBettingAccountsAreNotAllowedRule : StartCopyRuleBase
    {
        private readonly ISelectedAccountProvider _selectedAccountProvider;

        public NettedOrSpreadBettingAccountsAreNotAllowedRule(ISelectedAccountProvider selectedAccountProvider)
        {
            _selectedAccountProvider = selectedAccountProvider;
            Watch(selectedAccountProvider);
        }

        public override StartCopyRuleKind RuleKind => StartCopyRuleKind.NettedOrSpreadBettingAccountsAreNotAllowed;

        public override RuleResult Result
        {
            get
            {
                var account = _selectedAccountProvider.SelectedAccount;
                // Before any account is chosen the type is unknown, so the result is Unknown.
                if (account == null)
                    return RuleResult.Unknown;
                // Every account type other than Hedged gives Error, not only the netted and
                // spread-betting types.
                return account.AccountType == AccountType.Hedged ? RuleResult.Valid : RuleResult.Error;
            }
        }
    }
}

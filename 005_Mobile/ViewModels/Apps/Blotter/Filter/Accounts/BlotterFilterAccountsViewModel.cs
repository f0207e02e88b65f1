/*
 * Lets the user switch each of their accounts on or off in the feed filter. Enabled accounts show
 * checked and disabled ones unchecked, each under a name made of its kind and login. The base
 * class builds the switches from GetSwitches and, after each change, sends the request made by
 * CreateRequest.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Blotter.Filter;
using Common.Domain.Blotter.Filter.Update;
using Common.Domain.CId.Account;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Accounts
{
    /// <summary>
    /// The user's accounts whose events the feed shows; unchecking one hides its events.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BlotterFilterAccountsViewModel))]
    public sealed class BlotterFilterAccountsViewModel : BlotterFilterSettingsViewModelBase
    {
        private readonly IBlotterFilterRepository _filterRepository;

        public BlotterFilterAccountsViewModel(IBlotterFilterRepository filterRepository, IBlotterFilterPartialUpdateService updateService)
            : base(filterRepository, updateService, "Accounts")
        {
            _filterRepository = filterRepository;
        }

        public override string AnalyticScreenId => "BlotterFilterAccounts";

        protected override IEnumerable<KeyValuePair<string, bool>> GetSwitches(IBlotterFilter filter)
        {
            // Enabled accounts come first, all checked, then disabled ones, unchecked; a missing
            // filter gives no switches.
            return (filter?.EnabledAccounts ?? new ICIdTraderAccount[0]).Select(a => new KeyValuePair<string, bool>(Name(a), true))
                .Concat((filter?.DisabledAccounts ?? new ICIdTraderAccount[0]).Select(a => new KeyValuePair<string, bool>(Name(a), false)));
        }

        protected override PartialUpdateFilterRequest CreateRequest(IReadOnlyDictionary<string, bool> switches)
        {
            // Rebuilds both lists from every account the current filter knows. An account with no
            // switch of its name stays enabled, and only an account switched off goes to the
            // disabled list. With Live 100 on and Demo 200 off, Live 100 is enabled and Demo 200
            // disabled.
            ICIdTraderAccount[] accounts = _filterRepository.Filter.EnabledAccounts.Concat(_filterRepository.Filter.DisabledAccounts).ToArray();
            return new PartialUpdateFilterRequest(
                enabledAccounts: accounts.Where(a => !switches.TryGetValue(Name(a), out bool isOn) || isOn).ToList(),
                disabledAccounts: accounts.Where(a => switches.TryGetValue(Name(a), out bool isOn) && !isOn).ToList());
        }

        private static string Name(ICIdTraderAccount account)
        {
            // The name serves as both the switch's key and its label; a live account with login
            // 12345 becomes "Live 12345".
            return $"{(account.IsLive ? "Live" : "Demo")} {account.TraderLogin}";
        }
    }
}

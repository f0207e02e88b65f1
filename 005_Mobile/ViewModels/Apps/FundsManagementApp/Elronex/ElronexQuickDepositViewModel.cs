/*
 * A navigable screen with a single command. The command runs the broker browser service's quick
 * deposit page action through AsyncCommand. The screen is titled with the localized deposit verb
 * and carries its own analytics screen id.
 */
using Common.Domain.CId.ELRONEX;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Elronex
{
    /// <summary>
    /// One button that opens the broker's quick deposit page.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(ElronexQuickDepositViewModel))]
    public sealed class ElronexQuickDepositViewModel : ViewModelBase, INavigatableViewModel
    {
        public ElronexQuickDepositViewModel(IElronexBrowserService browserService)
        {
            Command = new AsyncCommand(browserService.ShowQuickDepositPage);
        }

        public string AnalyticScreenId => "ElronexQuickDeposit";

        public string Title => MobileStrings.DepositAsVerb;

        public IMobileCommand Command { get; }
    }
}

/*
 * Evaluates the restart-copying rules for one follower and selected account and republishes the
 * combined outcome. The constructor creates a plant-status source for the account, builds the
 * rules around it, subscribes to each rule's Updated and runs validation once, so the state is
 * filled right after construction. Each run lists the rules that are not Valid and allows the
 * restart unless one of them reports Error or Unknown. Dispose releases the plant-status source,
 * unsubscribes and disposes the rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
using Common.Domain.Copy.PlantStatuses;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    [Export(InstanceKind.MultiInstanceDisposable, typeof(ICanRestartCopyValidator))]
    public class CanRestartCopyValidator : ICanRestartCopyValidator
    {
        private readonly IEnumerable<IStartCopyRule> _rules;
        private readonly ISelectedAccountPlantStatusValueSource _selectedAccountPlantStatusValueSource;

        public IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; private set; } = new List<IStartCopyRule>();

        public CanRestartCopyValidator(IFollower follower
                                       , IRestartCopyingRulesFactory restartCopyingRulesFactory
                                       , ISelectedAccountProvider selectedAccountProvider
                                       , IFactory<ISelectedAccountProvider, ISelectedAccountPlantStatusValueSource> selectedAccountPlantStatusValueSourceFactory)
        {
            _selectedAccountPlantStatusValueSource = selectedAccountPlantStatusValueSourceFactory.Create(selectedAccountProvider);
            _rules = restartCopyingRulesFactory.CreateRules(follower, selectedAccountProvider, _selectedAccountPlantStatusValueSource);

            foreach (var rule in _rules)
                rule.Updated += RunValidation;

            RunValidation();
        }

        public bool CanStartCopy { get; private set; }

        public event Action Updated;

        private void RunValidation()
        {
            ThreadAssert.IsMain();

            // ToList takes a snapshot, so ViolatedRules does not re-query the rules until the next
            // run.
            ViolatedRules = _rules.Where(rule => rule.Result != RuleResult.Valid).ToList();

            // If every rule is Valid, ViolatedRules is empty and All returns true.
            CanStartCopy = ViolatedRules.All(rule => rule.Result != RuleResult.Error && rule.Result != RuleResult.Unknown);

            Updated.Raise();
        }

        public void Dispose()
        {
            _selectedAccountPlantStatusValueSource.Dispose();

            foreach (var rule in _rules)
                rule.Updated -= RunValidation;

            _rules.DisposeAllDisposable();
        }
    }
}

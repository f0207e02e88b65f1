/*
 * Splits a validator's violated rules into an error list and a warning list for display, and
 * rebuilds both whenever the validator raises Updated. Each rebuild raises change notifications
 * for both lists and for CanStartCopy, then raises CanStartCopyChanged so owning screens can
 * re-check their commands. This class owns the validator: disposing it unsubscribes from the
 * validator and disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// The copying rules the chosen account breaks, split into errors that forbid the copying and
    /// warnings that do not; follows the validator as the rules change.
    /// </summary>
    public sealed class CopyRulesViewModel : ViewModelBase, IStartCopyingErrorsViewModel, IStartCopyingWarningsViewModel, IRestartCopyingWarningsViewModel, IDisposable
    {
        private readonly ICanRestartCopyValidator _validator;

        public CopyRulesViewModel(ICanRestartCopyValidator validator)
        {
            _validator = validator;
            _validator.Updated += Update;
            // Runs once right away so the lists are filled before anything binds;
            // CanStartCopyChanged has no subscribers yet at this point.
            Update();
        }

        public event Action CanStartCopyChanged;

        public IReadOnlyList<IWarningViewModel> ErrorViewModels { get; private set; }

        public IReadOnlyList<IWarningViewModel> WarningViewModels { get; private set; }

        public bool CanStartCopy => _validator.CanStartCopy;

        public void Dispose()
        {
            _validator.Updated -= Update;
            _validator.Dispose();
        }

        private void Update()
        {
            // Both lists are new instances on every update, and their order follows the order of
            // the validator's rules.
            List<WarningViewModel> rules = _validator.ViolatedRules.Select(r => new WarningViewModel(r)).ToList();
            ErrorViewModels = rules.Where(r => r.IsError).ToList();
            WarningViewModels = rules.Where(r => !r.IsError).ToList();
            RaisePropertyChanged(nameof(ErrorViewModels));
            RaisePropertyChanged(nameof(WarningViewModels));
            RaisePropertyChanged(nameof(CanStartCopy));
            CanStartCopyChanged?.Invoke();
        }
    }
}

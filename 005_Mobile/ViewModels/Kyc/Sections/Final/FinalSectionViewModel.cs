/*
 * Runs the last section, which stays invalid while the risk warning is showing. The warning shows
 * when needsWarning returns true and it has not yet been accepted. Accepting hides it for good;
 * declining hands control to the declined action.
 */
using System;
using System.Collections.Generic;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// The last section: documents and agreements, after the risk warning for inexperienced traders has been accepted.
    /// </summary>
    public class FinalSectionViewModel : KycProfileSectionViewModelBase, IFinalSectionViewModel
    {
        /// <summary>
        /// Called on every read of IsWarningMessageInvisible, so it follows the current answers;
        /// the view learns of a change only through RefreshWarning.
        /// </summary>
        private readonly Func<bool> _needsWarning;
        private bool _isWarningAccepted;

        public FinalSectionViewModel(int number, IReadOnlyList<object> properties, Func<bool> needsWarning, Action declined)
            : base(number, "Documents and agreements", properties)
        {
            _needsWarning = needsWarning;
            AcceptWarningCommand = new MobileCommand(() =>
            {
                // Acceptance is never reset, so later answers cannot bring the warning back.
                _isWarningAccepted = true;
                RaisePropertyChanged(nameof(IsWarningMessageInvisible));
            });
            DeclineWarningCommand = new MobileCommand(declined);
        }

        public bool IsWarningMessageInvisible => _isWarningAccepted || !_needsWarning();

        public string WarningMessageContentText =>
            "Your answers show little trading experience. Leveraged products are complex and you may lose more than you expect.";

        public string WarningMessageDeclarationText => "I have read the warning and want to continue.";

        public IMobileCommand AcceptWarningCommand { get; }

        public IMobileCommand DeclineWarningCommand { get; }

        /// <summary>
        /// For example, needsWarning true and not yet accepted returns false without running the
        /// base check.
        /// </summary>
        public override bool Validate() => IsWarningMessageInvisible && base.Validate();

        /// <summary>Tells the view the warning may have changed after the questionnaire's answers did.</summary>
        public void RefreshWarning() => RaisePropertyChanged(nameof(IsWarningMessageInvisible));
    }
}

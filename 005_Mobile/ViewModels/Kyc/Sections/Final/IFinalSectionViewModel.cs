/*
 * Adds to a section the risk-warning texts, the warning's visibility, accept and decline commands,
 * and the section's properties as untyped objects.
 */
using System.Collections.Generic;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IFinalSectionViewModel : IKycProfileSectionViewModel
    {
        bool IsWarningMessageInvisible { get; }

        string WarningMessageContentText { get; }

        string WarningMessageDeclarationText { get; }

        IMobileCommand AcceptWarningCommand { get; }

        IMobileCommand DeclineWarningCommand { get; }

        IReadOnlyList<object> Properties { get; }
    }
}

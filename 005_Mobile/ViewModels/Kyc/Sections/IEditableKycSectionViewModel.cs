/*
 * Adds to a section its list of untyped property view models and a command to continue.
 */
using System.Collections.Generic;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections
{
    public interface IEditableKycSectionViewModel : IKycProfileSectionViewModel
    {
        IReadOnlyList<object> Properties { get; }

        IMobileCommand ContinueCommand { get; }
    }
}

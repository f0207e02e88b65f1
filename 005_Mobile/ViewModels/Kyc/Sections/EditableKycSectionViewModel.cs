using System;
using System.Collections.Generic;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections
{
    /// <summary>
    /// A section of questions; "continue" checks the answers and, when they are complete, moves on.
    /// </summary>
    public class EditableKycSectionViewModel : KycProfileSectionViewModelBase, IEditableKycSectionViewModel
    {
        public EditableKycSectionViewModel(int number, string title, IReadOnlyList<object> properties, Action completed)
            : base(number, title, properties)
        {
            ContinueCommand = new MobileCommand(() =>
            {
                if (Validate())
                {
                    completed();
                }
            });
        }

        public IMobileCommand ContinueCommand { get; }
    }
}

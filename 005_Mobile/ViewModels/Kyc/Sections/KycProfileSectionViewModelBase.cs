using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc.Properties;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Kyc.Sections
{
    /// <summary>
    /// A numbered part of the profile form: its answers, whether it is open, and whether its answers are complete.
    /// </summary>
    public abstract class KycProfileSectionViewModelBase : ViewModelBase, IKycProfileSectionViewModel
    {
        private SectionState _state;
        private bool _isExpanded;

        protected KycProfileSectionViewModelBase(int number, string title, IReadOnlyList<object> properties)
        {
            Number = number;
            Title = title;
            Properties = properties;
            ExpandCommand = new MobileCommand(() => IsExpanded = !IsExpanded);
        }

        public int Number { get; }

        public string Title { get; }

        public IReadOnlyList<object> Properties { get; }

        public string ErrorMessage => "Some answers are missing or invalid.";

        public string WarningMessage => string.Empty;

        public SectionState State
        {
            get => _state;
            private set => SetProperty(ref _state, value);
        }

        public IMobileCommand ExpandCommand { get; }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        /// <summary>Shows the message of every invalid answer and marks the section completed or in error.</summary>
        public virtual bool Validate()
        {
            bool isValid = Properties.OfType<IKycProfilePropertyViewModel>().Select(p => p.Validate()).ToArray().All(v => v);
            State = isValid ? SectionState.Completed : SectionState.Error;
            return isValid;
        }
    }
}

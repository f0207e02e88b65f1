using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Properties
{
    /// <summary>
    /// One answer of the profile form: its title, value, and the message when the value is missing or invalid.
    /// </summary>
    public abstract class KycProfilePropertyViewModelBase<TValue> : ViewModelBase, IViewModelWithValidation, IKycProfilePropertyViewModel
    {
        private TValue _value;

        protected KycProfilePropertyViewModelBase(string title, bool isRequired)
        {
            Title = title;
            IsRequired = isRequired;
        }

        public string Title { get; }

        public bool IsRequired { get; }

        public bool IsEnabled { get; set; } = true;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public string ErrorOrWarning => Errors["Value"];

        public bool HasWarnings => false;

        public TValue Value
        {
            get => _value;
            set
            {
                if (SetProperty(ref _value, value))
                {
                    SetError(null);
                    OnValueChanged();
                }
            }
        }

        public bool Validate()
        {
            SetError(FindError());
            return ErrorOrWarning == null;
        }

        /// <summary>The message for the current value, or null when it is acceptable.</summary>
        protected virtual string FindError() => IsRequired && IsEmpty ? "Required" : null;

        protected abstract bool IsEmpty { get; }

        protected virtual void OnValueChanged()
        {
        }

        private void SetError(string error)
        {
            Errors["Value"] = error;
            RaisePropertyChanged(nameof(ErrorOrWarning));
        }
    }
}

using System;

namespace Mobile.ViewModels.Kyc.Properties.Editable.DateTimeProperties
{
    /// <summary>
    /// A date of the profile, such as the birth date; the picker opens at the default date while none is set.
    /// </summary>
    public class KycProfileDatePropertyViewModel : KycProfilePropertyViewModelBase<DateTime?>, IKycProfileDatePropertyViewModel
    {
        private readonly int _minimumAgeInYears;

        public KycProfileDatePropertyViewModel(string title, DateTime defaultValue, int minimumAgeInYears = 0)
            : base(title, true)
        {
            DefaultValue = defaultValue;
            _minimumAgeInYears = minimumAgeInYears;
        }

        public DateTime DefaultValue { get; }

        public DateTime? TextValue => Value;

        protected override bool IsEmpty => Value == null;

        protected override string FindError()
        {
            if (Value is DateTime date && date > DateTime.Today.AddYears(-_minimumAgeInYears))
            {
                return $"You must be at least {_minimumAgeInYears} years old";
            }

            return base.FindError();
        }

        protected override void OnValueChanged()
        {
            RaisePropertyChanged(nameof(TextValue));
        }
    }
}

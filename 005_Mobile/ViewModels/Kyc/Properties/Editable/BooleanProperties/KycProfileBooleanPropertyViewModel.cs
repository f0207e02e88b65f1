namespace Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties
{
    /// <summary>
    /// A yes-or-no question; when a required answer is set, it must be "yes".
    /// </summary>
    public class KycProfileBooleanPropertyViewModel : KycProfilePropertyViewModelBase<bool>, IKycProfileBooleanPropertyViewModel
    {
        public KycProfileBooleanPropertyViewModel(string title, bool mustBeTrue = false)
            : base(title, mustBeTrue)
        {
        }

        protected override bool IsEmpty => !Value;
    }
}

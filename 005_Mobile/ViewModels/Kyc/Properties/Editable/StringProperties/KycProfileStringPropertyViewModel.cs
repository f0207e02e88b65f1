/*
 * Edits a text answer and checks it by its kind. An empty or whitespace value goes to the base
 * class's check. An e-mail needs an '@' and a phone number needs at least five digits. Other kinds
 * pass whenever they are not empty.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public class KycProfileStringPropertyViewModel : KycProfilePropertyViewModelBase<string>, IKycProfileStringPropertyViewModel
    {
        public KycProfileStringPropertyViewModel(string title, StringPropertyKind kind, bool isRequired = true)
            : base(title, isRequired)
        {
            Kind = kind;
        }

        public StringPropertyKind Kind { get; }

        /// <summary>
        /// Whitespace counts as empty, so "   " takes the same path as null.
        /// </summary>
        protected override bool IsEmpty => string.IsNullOrWhiteSpace(Value);

        protected override string FindError()
        {
            if (IsEmpty)
            {
                return base.FindError();
            }

            switch (Kind)
            {
                case StringPropertyKind.Email:
                    return Value.Contains('@') ? null : "Enter an e-mail address";
                case StringPropertyKind.Phone:
                case StringPropertyKind.PhoneNumber:
                    // Phone and PhoneNumber are checked alike, and only digits are counted, so
                    // separators don't matter: "+44 12-34" has six digits and passes, while
                    // "12-34" has four and fails.
                    return System.Linq.Enumerable.Count(Value, char.IsDigit) >= 5 ? null : "Enter a phone number";
                default:
                    return null;
            }
        }
    }
}

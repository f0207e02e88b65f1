/*
 * Declares a titled, editable text property tagged with a kind such as e-mail or phone.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public interface IKycProfileStringPropertyViewModel
    {
        string Title { get; }

        string Value { get; set; }

        StringPropertyKind Kind { get; }
    }
}

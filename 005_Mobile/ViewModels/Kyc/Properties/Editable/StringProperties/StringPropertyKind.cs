/*
 * Lists the kinds of text a string property can hold; only Email, Phone and PhoneNumber get a
 * check of their own in the string view model.
 */
namespace Mobile.ViewModels.Kyc.Properties.Editable.StringProperties
{
    public enum StringPropertyKind
    {
        Free,
        Email,
        Phone,
        PhoneNumber,
        Url
    }
}

/*
 * Failure reasons sent through ICreateAccountController.Failed: an invalid deposit currency, or
 * any other error.
 */
namespace Common.Domain.Account
{
    public enum CreateAccountError
    {
        DepositCurrencyInvalid,
        Other
    }
}

namespace Common.Domain.CId.Account.InAppRules
{
    /// <summary>
    /// Which call to action the ribbon over the main screen shows the user.
    /// </summary>
    public enum CIdUserProfileRibbonRule
    {
        None,
        ConfirmEmail,
        CompleteProfile,
        CreateLiveAccount,
        Deposit
    }
}

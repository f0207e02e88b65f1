/*
 * Lists the icons a side menu entry can show.
 */
namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// The icon of a side menu entry.
    /// </summary>
    public enum MenuIconType
    {
        /// <summary>
        /// Values are implicit and numbered from 0 in declaration order, so inserting a member
        /// renumbers every member after it.
        /// </summary>
        AccountCurrency,
        ChangePassword,
        ContactUs,
        DepositAndWithdraw,
        Education,
        InAppNotification,
        InviteUsers,
        Kyc,
        LicenceAgreement,
        MonthlyStatement,
        NewsAddition,
        Partners,
        Openid,
        OrderHistory,
        PersonalArea,
        PriceAlert,
        ReportProblem,
        Settings,
        SignOut,
        Statements,
        Theme,
        TwoFactorPassword,
        ReportPositionClosingProblem
    }
}

using Common.Domain.Account;
using System.Threading.Tasks;

namespace Common.Domain.CId.ELRONEX
{
    /// <summary>
    /// Browser service for preconfigured ELRONEX urls
    /// </summary>
    public interface IElronexBrowserService
    {
        /// <summary>
        /// Show 'create account' elronex url
        /// </summary>
        /// <returns></returns>
        Task ShowCreateAccountPage(EnvironmentType environmentType);

        /// <summary>
        /// Show 'my elronex' elronex url
        /// </summary>
        /// <returns></returns>
        Task ShowMyElronexPage();

        /// <summary>
        /// Show quick deposit elronex url
        /// </summary>
        /// <returns></returns>
        Task ShowQuickDepositPage();
    }
}

/*
 * Contract for a grouping entry in the accounts lists that carries only a display title.
 */
namespace Mobile.ViewModels.Accounts
{
    public interface IAccountSharingStatusGroupViewModel
    {
        string Title { get; }
    }
}

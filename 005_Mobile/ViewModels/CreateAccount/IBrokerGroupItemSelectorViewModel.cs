/*
 * A broker picker entry that also carries a title of its own.
 */
namespace Mobile.ViewModels.CreateAccount
{
    public interface IBrokerGroupItemSelectorViewModel : IBrokerSelectorViewModel
    {
        string Title { get; }
    }
}

/*
 * Creates an ICurrentAccountAssetProvider from one of two sources: a follower repository item
 * provider or a selected account provider.
 */
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Repositories;

namespace Common.Domain.Copy.Assets
{
    public interface ICurrentAccountAssetProviderFactory
    {
        ICurrentAccountAssetProvider CreateForFollower(IRepositoryItemProvider<IFollower> followerProvider);

        ICurrentAccountAssetProvider CreateForSelectedAccount(ISelectedAccountProvider selectedAccountProvider);
    }
}

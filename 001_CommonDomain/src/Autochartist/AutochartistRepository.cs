using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Autochartist
{
    /// <summary>
    /// The broker has no pattern recognition service behind its server: the repository never gets
    /// ready and every load completes unsucceeded, so the cards show that no patterns are available.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAutochartistRepository))]
    public sealed class AutochartistRepository : ReadyStatusProviderBase, IAutochartistRepository
    {
        public Promise<LoadingAutochartistResult> GetAsync(string symbolAlias, string brokerName, IPublicCancellationToken cancellationToken)
        {
            var promise = new Promise<LoadingAutochartistResult>();
            promise.RaiseCompleted(new LoadingAutochartistResult(false, null));
            return promise;
        }
    }
}

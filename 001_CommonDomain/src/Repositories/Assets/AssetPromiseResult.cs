using Common.Domain.Promises;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories.Assets
{
    public class AssetPromiseResult : PromiseResult
    {
        public AssetPromiseResult(IAsset asset) : base(asset != null)
        {
            Asset = asset;
        }

        /// <summary>
        /// Null when the asset was not found.
        /// </summary>
        public IAsset Asset { get; }
    }
}

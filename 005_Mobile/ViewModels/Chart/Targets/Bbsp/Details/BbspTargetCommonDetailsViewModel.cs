using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details
{
    /// <summary>
    /// The story of a BBSP target: what it expects of which symbol, how sure it is, and what changed at its last update.
    /// </summary>
    public sealed class BbspTargetCommonDetailsViewModel : ViewModelBase, IBbspTargetCommonDetailsViewModel
    {
        public BbspTargetCommonDetailsViewModel(BbspTarget target)
        {
            TargetTitle = $"{target.Kind} {target.SymbolName}";
            Conviction = target.Conviction;
            Description = target.Description;
            DescriptionUpdate = target.DescriptionUpdate;
            WasUpdated = target.WasUpdated;
        }

        public string TargetTitle { get; }

        public string Conviction { get; }

        public string Description { get; }

        public string DescriptionUpdate { get; }

        public bool WasUpdated { get; }

        /// <summary>The server sends no picture of its targets.</summary>
        public byte[] ImageData => null;
    }
}

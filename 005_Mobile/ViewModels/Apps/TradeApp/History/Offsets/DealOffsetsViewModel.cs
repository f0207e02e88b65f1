using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    /// <summary>
    /// The deals on one side of an offset (those a deal closed, or those that closed it).
    /// </summary>
    public sealed class DealOffsetsViewModel
    {
        public DealOffsetsViewModel(IReadOnlyList<IDealOffsetViewModel> offsetViewModels)
        {
            OffsetViewModels = offsetViewModels;
        }

        public IReadOnlyList<IDealOffsetViewModel> OffsetViewModels { get; }

        public bool IsEmpty => OffsetViewModels.Count == 0;
    }
}

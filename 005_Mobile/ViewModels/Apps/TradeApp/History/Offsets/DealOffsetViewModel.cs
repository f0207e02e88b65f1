/*
 * Holds a deal offset's id. Its command passes that id to the open callback given at construction.
 */
using System;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
    public sealed class DealOffsetViewModel : IDealOffsetViewModel
    {
        public DealOffsetViewModel(long id, Action<long> open)
        {
            Id = id;
            OpenCommand = new MobileCommand(() => open(id));
        }

        public long Id { get; }

        public IMobileCommand OpenCommand { get; }
    }
}

/*
 * A selectable time frame button whose label is derived from its length in minutes; pressing it
 * reports the interval back to its owner.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public sealed class AutochartistTimeFrameViewModel : ViewModelBase, IAutochartistTimeFrameViewModel
    {
        private bool _isSelected;

        public AutochartistTimeFrameViewModel(int interval, Action<int> select)
        {
            Interval = interval;
            // Examples: 1440 gives D1, 240 gives H4, 90 gives H1 by integer division, and 15 gives
            // M15.
            Name = interval >= 1440 ? $"D{interval / 1440}" : interval >= 60 ? $"H{interval / 60}" : $"M{interval}";
            ClickCommand = new MobileCommand(() => select(interval));
        }

        public int Interval { get; }

        public string Name { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand ClickCommand { get; }
    }
}

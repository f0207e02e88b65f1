using System.Globalization;
using Common.Domain.Blotter.Events;
using Common.Domain.Trading.Signals.Common;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// A Trading Central target in words: side, symbol, target and pivot prices; its details open the
    /// target details screen.
    /// </summary>
    public sealed class TargetBlotterContentViewModel : ViewModelBase, ITargetBlotterContentViewModel
    {
        private readonly TargetBlotterImageViewModel _image = new TargetBlotterImageViewModel();

        public TargetBlotterContentViewModel(ITargetBlotterItem item, INavigationService navigationService, IMobileCommand showSettingsCommand)
        {
            ITradingCentralTarget target = item.TradingCentralTarget;
            StoryTitle = $"{target.TradeSide} {target.SymbolName}";
            StorySummary = string.Format(MobileStrings.Target_0, target.TargetPrice.ToString(CultureInfo.CurrentCulture))
                + $", {target.PivotPrice.ToString(CultureInfo.CurrentCulture)}";
            Term = target.CreatedAt.ToUserTime().ToString("dd.MM.yyyy", CultureInfo.CurrentCulture);
            ShowSettingsCommand = showSettingsCommand;
            ShowDetailsCommand = new MobileCommand(() => navigationService.Navigate(() => new BlotterTargetDetailsViewModel(
                item, StoryTitle, StorySummary, _image, TradeViewModel)));
        }

        public string StoryTitle { get; }

        public string StorySummary { get; }

        public string Term { get; }

        public IBlotterImageViewModel ImageViewModel => _image;

        /// <summary>Trading from the feed needs the trade view model of the quick trade, not made here yet.</summary>
        public ITargetTradeViewModel TradeViewModel => null;

        public bool IsInVisibleArea { get; set; }

        public IMobileCommand ShowDetailsCommand { get; }

        public IMobileCommand ShowSettingsCommand { get; }
    }
}

/*
 * Contract for a Trading Central target row. It binds the story title, summary and term, an image,
 * the target's trade and commands for details and settings. It also carries the on-screen flag
 * from IVisibleAreaAware.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    /// <summary>
    /// A target of Trading Central, with its story and trade.
    /// </summary>
    public interface ITargetBlotterContentViewModel : INotifyPropertyChanged, IVisibleAreaAware
    {
        string StoryTitle { get; }

        string StorySummary { get; }

        string Term { get; }

        IBlotterImageViewModel ImageViewModel { get; }

        ITargetTradeViewModel TradeViewModel { get; }

        IMobileCommand ShowDetailsCommand { get; }

        IMobileCommand ShowSettingsCommand { get; }
    }
}

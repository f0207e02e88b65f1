using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
    /// <summary>
    /// One economic event on its own screen.
    /// </summary>
    public sealed class NewsDetailsViewModel : ViewModelBase, INavigatableViewModel
    {
        public NewsDetailsViewModel(INewsInfoViewModel newsInfoViewModel)
        {
            NewsInfoViewModel = newsInfoViewModel;
        }

        public string AnalyticScreenId => "NewsDetails";

        public INewsInfoViewModel NewsInfoViewModel { get; }
    }
}

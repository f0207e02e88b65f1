/*
 * A day heading that sits between event rows in the news timeline; its title is set once and never
 * changes.
 */
namespace Mobile.ViewModels.Apps.TradeApp.News
{
    public sealed class HeaderNewsInfoViewModel : IHeaderNewsInfoViewModel
    {
        public HeaderNewsInfoViewModel(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}

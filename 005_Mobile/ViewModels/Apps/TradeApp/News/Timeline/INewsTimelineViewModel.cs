using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    /// <summary>
    /// Economic events by day, scrolled to the next one to come.
    /// </summary>
    public interface INewsTimelineViewModel : INavigatableViewModel
    {
        IReadOnlyList<object> Items { get; }

        IValueViewModel<int?> IndexToScroll { get; }

        bool ShowNoEvents { get; }

        int SelectedEventIndex { get; set; }
    }
}

/*
 * Blotter row for an FxStreet news story, titled with the story's title. The summary is taken from
 * the item as given, not derived from HTML. The image and details command are set once at
 * construction.
 */
using Common.Domain.Blotter.Events.FxStreetNews;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.FxStreetNews
{
    public sealed class FxStreetNewsItemViewModel : BlotterItemViewModelBase, IFxStreetNewsItemViewModel
    {
        public FxStreetNewsItemViewModel(IBlotterNewsItem item, IMobileCommand showDetailsCommand)
            : base(item, item.Title)
        {
            Summary = item.Summary;
            ImageViewModel = new BlotterImageViewModel(item.ImageUrl);
            ShowDetailsCommand = showDetailsCommand;
        }

        public string Summary { get; }

        public IBlotterImageViewModel ImageViewModel { get; }

        public IMobileCommand ShowDetailsCommand { get; }
    }
}

/*
 * Builds a SharedDealView in memory, fills it from the view model, lays it out at a fixed card
 * size, renders it to a bitmap and passes the bitmap to the image-sharing service. Nothing is
 * shared if rendering produces no bitmap.
 */
namespace Mobile.Droid.miriNex.Services.Sharing;

using System.Threading.Tasks;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Closing;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

/// <summary>
/// Lays the closing deal out off screen as a shareable card and shares its picture.
/// </summary>
public class DroidShareDealService : IDroidShareDealService
{
    private const int CardWidthInPixels = 1080;
    private const int CardHeightInPixels = 1920;

    private readonly IDroidImageSharingService _imageSharingService;

    public DroidShareDealService(IDroidImageSharingService imageSharingService)
    {
        _imageSharingService = imageSharingService;
    }

    public async Task ShareDeal(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel)
    {
        var view = new SharedDealView(context);
        view.FillViewWithValues(dealDetailsViewModel);
        Layout(view);
        view.AdjustTextSizes();
        // Laid out a second time after AdjustTextSizes, so the drawn bitmap reflects the adjusted
        // text sizes.
        Layout(view);

        var bitmap = view.DrawOnCanvas();
        if (bitmap == null)
        {
            return;
        }

        await _imageSharingService.ShareImage(bitmap);
    }

    private static void Layout(View view)
    {
        // The width is forced to exactly 1080 pixels, and the height may be anything up to 1920,
        // so the card can come out shorter than 1920.
        view.Measure(View.MeasureSpec.MakeMeasureSpec(CardWidthInPixels, MeasureSpecMode.Exactly),
                     View.MeasureSpec.MakeMeasureSpec(CardHeightInPixels, MeasureSpecMode.AtMost));
        view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);
    }
}

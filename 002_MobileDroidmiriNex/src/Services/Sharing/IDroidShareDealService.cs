/*
 * Shares a closing deal from its card view model, using the Android context passed in.
 */
namespace Mobile.Droid.miriNex.Services.Sharing;

using System.Threading.Tasks;
using Android.Content;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing;

public interface IDroidShareDealService
{
    Task ShareDeal(Context context, IDealDetailsClosingDealMapCardViewModel dealDetailsViewModel);
}

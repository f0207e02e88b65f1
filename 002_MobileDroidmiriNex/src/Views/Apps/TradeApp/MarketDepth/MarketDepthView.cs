/*
 * Full-screen market depth page. It binds the view model's UI-thread collection to a decorated
 * recycler view whose header and rows use the two market depth holders. A localized no-data text
 * is shown while that collection is empty.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    public class MarketDepthView : BaseFullScreenFragment<MarketDepthPageViewModel>
    {
        protected override int LayoutId => Resource.Layout.layout_market_depth;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<MarketDepthPageViewModel>, MarketDepthPageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindItemsSource(MarketDepthCollection, vm => vm.CollectionViewModel.UIThreadCollection);

            // These factories decide the holder per row: the header row gets the caption-only
            // holder, and data rows get the item holder with its volume bars.
            MarketDepthCollection.SetViewHolderCreator((itemView, context) => new MarketDepthItemRecyclerViewHolder(itemView, context));
            MarketDepthCollection.SetHeaderViewHolderCreator((itemView, context) => new MarketDepthHeaderRecyclerViewHolder(itemView, context));
            
            bindingSet.BindVisibility(NoAvailableData, vm => vm.CollectionViewModel.IsEmpty);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The empty-state caption is set in code, so it comes from the localized string table
            // at runtime.
            NoAvailableData.Text = MobileStrings.NoAvailableData;
        }


        private DecoratedRecyclerView MarketDepthCollection => FindViewById<DecoratedRecyclerView>(Resource.Id.market_depth_collection);

        private TextView NoAvailableData => FindViewById<TextView>(Resource.Id.market_depth_no_available_data);
    }
}

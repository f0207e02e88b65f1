/*
 * A RecyclerView row holder for info items that adds nothing to the base holder, so the row shows
 * only its inflated layout.
 */
using Android.Views;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Items;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class InfoItemEmptyViewHolder : BaseRecyclerViewHolder<IInfoItemViewModel>
    {   
        public InfoItemEmptyViewHolder(View itemView, 
            IMvxAndroidBindingContext context) 
                : base(itemView, context)
        {
        }
    }
}

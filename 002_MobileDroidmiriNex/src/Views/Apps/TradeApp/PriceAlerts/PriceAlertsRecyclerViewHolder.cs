/*
 * Binds one price-alert row to its IPriceAlertViewModel: symbol, condition and price text, a
 * status icon chosen from the symbol state, and a close button that cancels that alert. Each view
 * is found by id every time its property is read.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts
{
    public class PriceAlertsRecyclerViewHolder : BaseRecyclerViewHolder<IPriceAlertViewModel>
    {
        public PriceAlertsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPriceAlertViewModel>, IPriceAlertViewModel> bindingSet)
        {
            bindingSet.BindText(SymbolName, vm => vm.SymbolName)
                .BindText(Condition, vm => vm.ConditionString)
                .BindText(Price, vm => vm.PriceString)
                .BindImageResourceFromId(Status, vm => vm.SymbolStatus.Value.SymbolState, converter: SymbolStateToImageIdConverter.Instance)
                .BindClickAndEnability(CloseButton, vm => vm.CancelPriceAlertCommand);
        }

        private TextView SymbolName => ItemView.FindViewById<TextView>(Resource.Id.SymbolName);
        private TextView Condition => ItemView.FindViewById<TextView>(Resource.Id.Condition);
        private TextView Price => ItemView.FindViewById<TextView>(Resource.Id.Price);
        private ImageView Status => ItemView.FindViewById<ImageView>(Resource.Id.Status);
        private ImageView CloseButton => ItemView.FindViewById<ImageView>(Resource.Id.CloseButton);
    }
}

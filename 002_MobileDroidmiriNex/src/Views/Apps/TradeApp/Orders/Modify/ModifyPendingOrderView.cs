/*
 * Full-screen fragment for changing an existing pending order's size, entry price, take profit,
 * stop loss, expiry and optional limit range, with live bid/ask quotes and a change/high/low line.
 * CreateBindings gives each nested control its own sub view model as data context. It also ties
 * the cancel and modify buttons to commands that drive both click and enabled state, and swaps a
 * small progress bar with the rest of the content on one flag. Localize sets static button and
 * label texts, taking the pips label from a broker-specific strings provider.
 */
using System;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Converters;
using CA = Android.Resource.Attribute;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify
{
    public class ModifyPendingOrderView : BaseFullScreenFragment<ModifyPendingOrderViewModel>
    {
        protected override int LayoutId => Resource.Layout.modify_pending_order_view;
        /// <summary>
        /// Child views are found through the fragment's View on every access, so these accessors
        /// work only once View has been created.
        /// </summary>
        private IncrementableNumericControl LimitRangeNumericControl => View.FindViewById<IncrementableNumericControl>(Resource.Id.rangeIncrementableNumeric);
        private LinearLayout LimitRangeView => View.FindViewById<LinearLayout>(Resource.Id.limitRangeView);
        private TextView ChangeHighLowTextView=>View.FindViewById<TextView>(Resource.Id.changeHighLowTextView);
        private TextView AskTextView => View.FindViewById<TextView>(Resource.Id.askTextView);
        private TextView BidTextView => View.FindViewById<TextView>(Resource.Id.bidTextView);
        private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.pendingOrderExpiryControl);
        private PendingOrderStopLossControl PendingOrderStopLossControl => View.FindViewById<PendingOrderStopLossControl>(Resource.Id.pendingOrderStopLossControl);
        private TextView PendingOrderDescription => View.FindViewById<TextView>(Resource.Id.pendingOrderDescription);
        private SizeControlWithHeader SizeControlWithHeader => View.FindViewById<SizeControlWithHeader>(Resource.Id.sizeControlWithHeader);
        private PendingOrderTakeProfitControl PendingOrderTakeProfitControl => View.FindViewById<PendingOrderTakeProfitControl>(Resource.Id.pendingOrderTakeProfitControl);
        private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.entryPriceControl);
        private Button CancelButton => View.FindViewById<Button>(Resource.Id.cancelOrderButton);
        private Button ModifyButton => View.FindViewById<Button>(Resource.Id.modifyButton);
        
        private TextView LimitRangeTitleTextView => View.FindViewById<TextView>(Resource.Id.limitRangeTextView);
        private TextView LimitRangePipsTextView => View.FindViewById<TextView>(Resource.Id.limitRangePipsTextView);
        private SmallProgressBar SmallProgressBar => View.FindViewById<SmallProgressBar>(Resource.Id.smallProgressBar);
        private LinearLayout AllOtherContentExceptProgressBar => View.FindViewById<LinearLayout>(Resource.Id.allOtherContentExceptProgressBar);
        
        protected override void CreateBindings(global::Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPendingOrderViewModel>, ModifyPendingOrderViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // ShowTriggerSide is bound by its string name to IsStopOrStopLimitOrder, so the entry
            // price control's trigger side follows the order type. Bid and ask pass through
            // StringFormatConverter with localized format strings as the parameter. The limit
            // range uses a validating binding and is shown only when HasLimitRange is true. The
            // progress bar uses normal visibility and the remaining content uses inverted
            // visibility on IsNeedToShowProgressBar, so the two switch together.
            bindingSet.BindText(PendingOrderDescription, model => model.OrderDescription)
                      .BindDataContext(SizeControlWithHeader, model => model.SizeViewModelWithDescription)
                      .BindDataContext(PendingOrderTakeProfitControl, model => model.TakeProfitViewModel)
                      .BindDataContext(PendingOrderStopLossControl, model => model.StopLossViewModel)
                      .BindDataContext(EntryPriceControl, model => model.EntryPriceViewModel)
                      .BindDataContext(PendingOrderExpiryControl, model => model.ExpiryViewModel)
                      .BindProperty(EntryPriceControl, "ShowTriggerSide", model => model.IsStopOrStopLimitOrder)
                      .BindClickAndEnability(CancelButton, model=>model.CancelCommand)
                      .BindClickAndEnability(ModifyButton, model=>model.ModifyCommand)
                      .BindText(BidTextView, vm => vm.SymbolQuotesViewModel.Bid, StringFormatConverter.Instance, LocalizedStrings.MobileStrings.Bid_0)
                      .BindText(AskTextView, vm => vm.SymbolQuotesViewModel.Ask, StringFormatConverter.Instance, LocalizedStrings.MobileStrings.Ask_0)
                      .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                      .BindVisibility(LimitRangeView, vm => vm.HasLimitRange)
                      .BindWithValidation(LimitRangeNumericControl, vm => vm.LimitRange)
                      .BindVisibility(SmallProgressBar, vm => vm.IsNeedToShowProgressBar)
                      .BindInvertedVisibility(AllOtherContentExceptProgressBar, vm => vm.IsNeedToShowProgressBar);
        }

        protected override void Localize(global::Android.Views.View view)
        {
            base.Localize(view);
            // These texts are assigned once in code from LocalizedStrings, not through bindings,
            // so view model changes do not update them.
            CancelButton.Text = LocalizedStrings.MobileStrings.CancelOrder;
            ModifyButton.Text = LocalizedStrings.MobileStrings.Modify;
            LimitRangeTitleTextView.Text = LocalizedStrings.MobileStrings.LimitRange;
            // IBrokerSpecificStringsProvider is resolved from the global RootResolver when
            // Localize runs, so it must already be registered by then. Its plural pips wording
            // labels the limit range value.
            LimitRangePipsTextView.Text = Common.Domain.Application.RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }
    }
}

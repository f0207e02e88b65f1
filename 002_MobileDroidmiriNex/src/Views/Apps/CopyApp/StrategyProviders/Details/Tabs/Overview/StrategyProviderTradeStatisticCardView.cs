/*
 * Card showing a strategy provider's trade statistics with a selectable statistic period. The
 * card's own view model provides the period-change command. The nested TradeStatisticViewModel
 * supplies both the period label text and the data context of the embedded CopyTradeStatisticView,
 * so the label and the statistics come from the same source.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Register("mirinex.StrategyProviderTradeStatisticCardView")]
    public class StrategyProviderTradeStatisticCardView : BindableView<StrategyProviderTradeStatisticCardView,
        IStrategyProviderTradeStatisticCardViewModel>
    {
        public StrategyProviderTradeStatisticCardView(Context context) : base(context, null)
        {
            
        }

        public StrategyProviderTradeStatisticCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            
        }

        private TextView CardLabel => FindViewById<TextView>(Resource.Id.CardLabel);
        private TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.StatisticPeriodLabelTextView);
        private ImageButton StatisticPeriodImageButton => FindViewById<ImageButton>(Resource.Id.StatisticPeriodChangeButton);
        private ImageButton StatisticPeriodArrowImageButton => FindViewById<ImageButton>(Resource.Id.StatisticPeriodChangeArrowButton);
        private CopyTradeStatisticView TradeStatisticView => FindViewById<CopyTradeStatisticView>(Resource.Id.TradeStatisticContentView);

        /// <summary>
        /// This value is initialized once per instance, and the base view uses it to inflate the
        /// card.
        /// </summary>
        protected override int LayoutId { get; } = Resource.Layout.UC_StrategyProviderTradeStatisticCardView;
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderTradeStatisticCardView, IStrategyProviderTradeStatisticCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The period button and its arrow button are both bound to
            // ChangeStatisticPeriodCommand, so tapping either one changes the period.
            bindingSet.BindClickAndEnability(StatisticPeriodImageButton, vm => vm.ChangeStatisticPeriodCommand);
            bindingSet.BindClickAndEnability(StatisticPeriodArrowImageButton, vm => vm.ChangeStatisticPeriodCommand);
            // The label text is read through the nested statistic model, so it updates when that
            // model changes its StatisticPeriodLabel.
            bindingSet.BindText(StatisticPeriodLabel, vm => vm.TradeStatisticViewModel.StatisticPeriodLabel);
            
            // The embedded statistic view binds its own contents against this nested model.
            bindingSet.BindDataContext(TradeStatisticView, vm => vm.TradeStatisticViewModel);
        }

        protected override void Localize()
        {
            base.Localize();

            // Only the card title is localized here. The period label comes from the binding
            // above.
            CardLabel.Text = MobileStrings.AllTrades;
        }
    }
}

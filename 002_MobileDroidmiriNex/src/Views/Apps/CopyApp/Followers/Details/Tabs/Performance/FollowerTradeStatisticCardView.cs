/*
 * Renders a card of a follower's trade statistics over a selectable period. Both period buttons
 * run the same ChangeStatisticPeriodCommand. The period label and the embedded
 * CopyTradeStatisticView both read from the nested TradeStatisticViewModel, which keeps them in
 * step when the period changes. The card title is set once in Localize.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.TradeStatisticsCard;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// Exposes the class under this Java name, so it can be referenced from layout XML.
    /// </summary>
    [Register("ctrader.FollowerTradeStatisticCardView")]
    public class FollowerTradeStatisticCardView : BindableView<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel>
    {
        protected override int LayoutId { get; }
     = Resource.Layout.followeraccount_details_statistics_card_view;

        /// <summary>
        /// Constructor for creating the card in code; it passes no attribute set to the base.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context)
            : base(context, null)
        {
        }

        /// <summary>
        /// Constructor used when the card is inflated from XML along with its attributes.
        /// </summary>
        public FollowerTradeStatisticCardView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<FollowerTradeStatisticCardView, IFollowerTradeStatisticCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The image button and the arrow button are bound to one command, so either one
            // changes the period and both enable or disable together.
            bindingSet
                .BindClickAndEnability(StatisticPeriodImageButton, vm => vm.ChangeStatisticPeriodCommand)
                .BindClickAndEnability(StatisticPeriodArrowImageButton, vm => vm.ChangeStatisticPeriodCommand)
                .BindText(StatisticPeriodLabel, vm => vm.TradeStatisticViewModel.StatisticPeriodLabel)
                .BindDataContext(TradeStatisticView, vm => vm.TradeStatisticViewModel);
        }

        protected override void Localize()
        {
            base.Localize();

            // The title is the only text set here. The other labels on the card come from
            // bindings.
            CardLabel.Text = MobileStrings.AllTrades;
        }

        private TextView CardLabel => FindViewById<TextView>(Resource.Id.CardLabel);
        private TextView StatisticPeriodLabel => FindViewById<TextView>(Resource.Id.StatisticPeriodLabel);
        private ImageButton StatisticPeriodImageButton => FindViewById<ImageButton>(Resource.Id.StatisticPeriodImageButton);
        private ImageButton StatisticPeriodArrowImageButton => FindViewById<ImageButton>(Resource.Id.StatisticPeriodArrowImageButton);
        private CopyTradeStatisticView TradeStatisticView => FindViewById<CopyTradeStatisticView>(Resource.Id.TradeStatisticView);
    }
}

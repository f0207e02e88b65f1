/*
 * Custom card view showing a follower's general figures: copied account number, leverage, all-time
 * ROI, equity, equity stop loss with currency, and investment status. CreateBindings sets up the
 * value, color and visibility bindings to the card's view model, with converters doing the
 * formatting. Localize fills in the static label texts from localized strings. Child views are
 * looked up by id on each access.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance
{
    /// <summary>
    /// The explicit Java name lets layout XML reference this view as
    /// mirinex.FollowerGeneralCardView.
    /// </summary>
    [Android.Runtime.Register("mirinex.FollowerGeneralCardView")]
    public class FollowerGeneralCardView : BindableView<FollowerGeneralCardView, IFollowerGeneralCardViewModel>
    {
        /// <summary>
        /// Shows leverage as a ratio with no decimals and group separators: 500 gives "1:500", and
        /// 1000 gives "1:1,000" in an English culture.
        /// </summary>
        private const string LeverageFormat = "1:{0:N0}";

        protected override int LayoutId { get; } = Resource.Layout.FollowerGeneralCardView;

        /// <summary>
        /// Used when the view is created in code; the second constructor is the one layout
        /// inflation calls with XML attributes.
        /// </summary>
        public FollowerGeneralCardView(Context context) : base(context, null)
        {
        }

        public FollowerGeneralCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FollowerGeneralCardView, IFollowerGeneralCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The ROI format has positive, negative and zero sections, so 12.345 shows as
            // "+12.35%", -3.1 as "-3.10%" and 0 as "0.00%"; a separate binding colors the same
            // value.
            bindingSet.BindText(AccountNumber, vm => vm.TraderLogin, LongToStringConverter.Instance)
                .BindText(Leverage, vm => vm.Leverage, StringFormatConverter.Instance, LeverageFormat)
                .BindText(AllTimeRoi, vm => vm.AllTimeRoi, StringFormatConverter.Instance, "{0:+0.00;-0.00;0.00}%")
                .BindTextColor(AllTimeRoi, vm => vm.AllTimeRoi, DecimalToColorConverter.Instance)
                .BindText(Equity, vm => vm.Equity)
                .BindText(EquityCurrency, vm => vm.FollowerDepositCurrency)
                .BindText(EquityStopLoss, vm => vm.EquityStopLoss)
                .BindText(EquityStopLossCurrency, vm => vm.FollowerDepositCurrency)
                .BindVisibility(EquityStopLossCurrency, vm => vm.EquityStopLoss, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .BindText(Status, vm => vm.FollowerStatusDescription)
                .BindTextColorResourceId(Status, FollowerStatusToResourceColorIdCombiner.Instance, vm => vm.FollowerStatus, vm => vm.IsCollateralOver);
        }

        protected override void Localize()
        {
            base.Localize();

            CardLabel.Text = MobileStrings.General;
            AccountNumberLabel.Text = MobileStrings.Copy_CopyingAccountNumber;
            // A colon is appended here to some labels and not to others, which are set exactly as
            // the localized strings give them.
            LeverageLabel.Text = MobileStrings.Leverage + ":";
            AllTimeRoiLabel.Text = MobileStrings.Copy_AllTimeROI;
            EquityLabel.Text = MobileStrings.Equity + ":";
            EquityStopLossLabel.Text = MobileStrings.EquityStopLoss + ":";
            StatusLabel.Text = MobileStrings.Copy_InvestmentStatus;
            // With no stop loss bound, the empty field shows "-" as a hint, matching the currency
            // that is hidden at the same time.
            EquityStopLoss.Hint = "-";
        }

        private TextView CardLabel => FindViewById<TextView>(Resource.Id.card_label);
        private TextView AccountNumberLabel => FindViewById<TextView>(Resource.Id.account_number_label);
        private TextView AccountNumber => FindViewById<TextView>(Resource.Id.account_number);
        private TextView LeverageLabel => FindViewById<TextView>(Resource.Id.leverage_label);
        private TextView Leverage => FindViewById<TextView>(Resource.Id.leverage);
        private TextView AllTimeRoiLabel => FindViewById<TextView>(Resource.Id.all_time_roi_label);
        private TextView AllTimeRoi => FindViewById<TextView>(Resource.Id.all_time_roi);
        private TextView EquityLabel => FindViewById<TextView>(Resource.Id.equity_label);
        private TextView Equity => FindViewById<TextView>(Resource.Id.equity);
        private TextView EquityCurrency => FindViewById<TextView>(Resource.Id.equity_currency);
        private TextView EquityStopLossLabel => FindViewById<TextView>(Resource.Id.equity_stop_loss_label);
        private TextView EquityStopLoss => FindViewById<TextView>(Resource.Id.equity_stop_loss);
        private TextView EquityStopLossCurrency => FindViewById<TextView>(Resource.Id.equity_stop_loss_currency);
        private TextView StatusLabel => FindViewById<TextView>(Resource.Id.status_label);
        private TextView Status => FindViewById<TextView>(Resource.Id.status);
    }
}

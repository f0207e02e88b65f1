/*
 * Shows a copy-trading strategy's performance statistics as a grid of label and value text views,
 * filled from an ICopyTradeStatisticViewModel through MvvmCross fluent bindings. The
 * CreateBindings override wires each value view to a view-model property, usually through a
 * converter and a format string. The Localize override sets the fixed label texts from
 * MobileStrings, since labels are not bound. Every view is reached through a private property that
 * looks it up by resource id in the layout named by LayoutId, so both bindings and labels depend
 * on those ids existing in that layout.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.TradeStatistics;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.Details.Tabs.Performance;

/// <summary>
/// The Register attribute gives the class this Java-side name, which is how Android layout XML can
/// refer to the view as a custom element.
/// </summary>
[Register("mirinex.CopyTradeStatisticView")]
public class CopyTradeStatisticView : BindableConstraintView<CopyTradeStatisticView, ICopyTradeStatisticViewModel>
{
    /// <summary>
    /// Composite format applied to the raw drawdown number by StringFormatConverter; n2 rounds to
    /// two decimals with culture group separators, so 12.345 becomes 12.35% and 1234.5 becomes
    /// 1,234.50% in an English-style culture.
    /// </summary>
    private const string MaxDrawdownTemplate = "{0:n2}%";

    /// <summary>
    /// Layout resource this view supplies to its base; every FindViewById property below expects
    /// its id to be present in this layout.
    /// </summary>
    protected override int LayoutId { get; } = Resource.Layout.copytradestatisticview;

    /// <summary>
    /// Code-created instances pass a null attribute set to the base constructor.
    /// </summary>
    public CopyTradeStatisticView(Context context) : base(context, null)
    {
    }

    /// <summary>
    /// Constructor Android uses when inflating the view from layout XML, passing the XML attributes
    /// on to the base.
    /// </summary>
    public CopyTradeStatisticView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    /// <summary>
    /// Calls base first so any bindings the base declares are in the set, then adds one binding per
    /// displayed value to the same set.
    /// </summary>
    protected override void CreateBindings(MvxFluentBindingDescriptionSet<CopyTradeStatisticView, ICopyTradeStatisticViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Each money row follows one pattern: the currency view shows DepositCurrency, the value
        // view shows the view model's preformatted string, and both views take their color from
        // the raw number through EquityToColorConverter, so color and text come from different
        // properties that must stay in step. Only the currency view's visibility is bound, to the
        // raw number, so the value text stays shown while the currency view can be hidden by the
        // converter named for null or zero.
        bindingSet.BindText(NetProfitCurrency, vm => vm.DepositCurrency);
        bindingSet.BindText(NetProfit, vm => vm.NetProfitFormatted);
        bindingSet.BindTextColorResourceId(NetProfit, vm => vm.NetProfit, EquityToColorConverter.Instance);
        bindingSet.BindTextColorResourceId(NetProfitCurrency, vm => vm.NetProfit, EquityToColorConverter.Instance);
        bindingSet.BindVisibility(NetProfitCurrency, vm => vm.NetProfit, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

        bindingSet.BindText(LargestWinningTradeCurrency, vm => vm.DepositCurrency);
        bindingSet.BindText(LargestWinningTrade, vm => vm.LargestWinningTradeFormatted);
        bindingSet.BindTextColorResourceId(LargestWinningTrade, vm => vm.LargestWinningTrade, EquityToColorConverter.Instance);
        bindingSet.BindTextColorResourceId(LargestWinningTradeCurrency, vm => vm.LargestWinningTrade, EquityToColorConverter.Instance);
        bindingSet.BindVisibility(LargestWinningTradeCurrency, vm => vm.LargestWinningTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

        bindingSet.BindText(LargestLosingTradeCurrency, vm => vm.DepositCurrency);
        bindingSet.BindText(LargestLosingTrade, vm => vm.LargestLosingTradeFormatted);
        bindingSet.BindTextColorResourceId(LargestLosingTrade, vm => vm.LargestLosingTrade, EquityToColorConverter.Instance);
        bindingSet.BindTextColorResourceId(LargestLosingTradeCurrency, vm => vm.LargestLosingTrade, EquityToColorConverter.Instance);
        bindingSet.BindVisibility(LargestLosingTradeCurrency, vm => vm.LargestLosingTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

        bindingSet.BindText(AverageTradeCurrency, vm => vm.DepositCurrency);
        bindingSet.BindText(AverageTrade, vm => vm.AverageTradeFormatted);
        bindingSet.BindTextColorResourceId(AverageTrade, vm => vm.AverageTrade, EquityToColorConverter.Instance);
        bindingSet.BindTextColorResourceId(AverageTradeCurrency, vm => vm.AverageTrade, EquityToColorConverter.Instance);
        bindingSet.BindVisibility(AverageTradeCurrency, vm => vm.AverageTrade, NullOrZeroToGoneNotNullToVisibleConverter.Instance);

        // Unlike the money rows, drawdown is formatted here from the raw number with
        // MaxDrawdownTemplate; value and label visibility come from two separate flags, so the
        // view model can hide one without the other.
        bindingSet.BindText(MaxDrawdown, vm => vm.MaxBalanceDrawdown, StringFormatConverter.Instance, MaxDrawdownTemplate);
        bindingSet.BindVisibility(MaxDrawdown, vm => vm.IsMaxBalanceDrawdownValueVisible, TrueToVisibleFalseToGoneConverter.Instance);
        bindingSet.BindVisibility(MaxDrawdownLabel, vm => vm.IsMaxBalanceDrawdownLabelVisible, TrueToVisibleFalseToGoneConverter.Instance);

        // Profit factor and commission arrive preformatted from the view model, so no converter or
        // template is applied here.
        bindingSet.BindText(ProfitFactor, vm => vm.ProfitFactorFormatted);
        bindingSet.BindText(Commission, vm => vm.CommissionFormatted);
        // Counts use n0, so 1234 renders as 1,234 with culture group separators;
        // StringFormatWithZeroToDashConverter is named for showing a dash in place of zero.
        bindingSet.BindText(TotalTrades, vm => vm.TotalTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}");
        bindingSet.BindText(WinningTrades, vm => vm.WinningTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}");
        bindingSet.BindText(LosingTrades, vm => vm.LosingTrades, StringFormatWithZeroToDashConverter.Instance, "{0:n0}");
        // Ratios and pip figures use n2, so 1.2345 renders as 1.23, passing through the same
        // converter as the counts.
        bindingSet.BindText(SharpeRatio, vm => vm.SharpeRatio, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
        bindingSet.BindText(SortinoRatio, vm => vm.SortinoRatio, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
        bindingSet.BindText(TotalPipsWon, vm => vm.TotalPipsWon, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
        // The AverageWonPerTrade view is bound to AveragePipsWonPerTrade, which matches the
        // AveragePipsWonPerTrade label text set in Localize.
        bindingSet.BindText(AverageWonPerTrade, vm => vm.AveragePipsWonPerTrade, StringFormatWithZeroToDashConverter.Instance, "{0:n2}");
        // Duration and USD volume are shown exactly as the view model gives them, with no format
        // applied here.
        bindingSet.BindText(AverageTradeDuration, vm => vm.AverageTradeDuration);
        bindingSet.BindText(UsdVolumeTraded, vm => vm.UsdVolumeTraded);
    }

    /// <summary>
    /// Labels get their text only here, not through bindings, so a language change shows only after
    /// Localize runs again; base.Localize is called before these assignments.
    /// </summary>
    protected override void Localize()
    {
        base.Localize();
        NetProfitLabel.Text = MobileStrings.BacktestingView_NetProfit;
        ProfitFactorLabel.Text = MobileStrings.BacktestingView_ProfitFactor;
        CommissionLabel.Text = MobileStrings.Commission;
        MaxDrawdownLabel.Text = MobileStrings.BacktestingView_MaxBalanceDrawdown;
        TotalTradesLabel.Text = MobileStrings.BacktestingView_TotalTrades;
        WinningTradesLabel.Text = MobileStrings.WinningTrades;
        LargestWinningTradeLabel.Text = MobileStrings.BacktestingView_LargestWinningTrade;
        LosingTradesLabel.Text = MobileStrings.LosingTrades;
        LargestLosingTradeLabel.Text = MobileStrings.BacktestingView_LargestLoosingTrade;
        AverageTradeLabel.Text = MobileStrings.BacktestingView_AverageTrade;
        SharpeRatioLabel.Text = MobileStrings.BacktestingView_SharpeRatio;
        SortinoRatioLabel.Text = MobileStrings.BacktestingView_SortinoRatio;
        TotalPipsWonLabel.Text = MobileStrings.TotalPipsWon;
        AverageWonPerTradeLabel.Text = MobileStrings.AveragePipsWonPerTrade;
        AverageTradeDurationLabel.Text = MobileStrings.TradeStatistic_AverageTradeDuration;
        UsdVolumeTradedLabel.Text = MobileStrings.USDVolumeTraded;
    }

    /// <summary>
    /// Each property calls FindViewById on every read rather than caching the view, so repeated
    /// access repeats the lookup, and an id absent from the layout yields null, which would throw
    /// at its Text assignment in Localize.
    /// </summary>
    private TextView NetProfitLabel => FindViewById<TextView>(Resource.Id.netProfitLabelTextView);
    private TextView NetProfit => FindViewById<TextView>(Resource.Id.netProfitValueTextView);
    private TextView NetProfitCurrency => FindViewById<TextView>(Resource.Id.netProfitCurrencyTextView);

    private TextView ProfitFactorLabel => FindViewById<TextView>(Resource.Id.profitFactorLabelTextView);
    private TextView ProfitFactor => FindViewById<TextView>(Resource.Id.profitFactorValueTextView);

    private TextView CommissionLabel => FindViewById<TextView>(Resource.Id.commissionLabelTextView);
    private TextView Commission => FindViewById<TextView>(Resource.Id.commissionValueTextView);

    private TextView MaxDrawdownLabel => FindViewById<TextView>(Resource.Id.maxDrawdownLabelTextView);
    private TextView MaxDrawdown => FindViewById<TextView>(Resource.Id.maxDrawdownValueTextView);

    private TextView TotalTradesLabel => FindViewById<TextView>(Resource.Id.totalTradesLabelTextView);
    private TextView TotalTrades => FindViewById<TextView>(Resource.Id.totalTradesValueTextView);

    private TextView WinningTradesLabel => FindViewById<TextView>(Resource.Id.winningTradesLabelTextView);
    private TextView WinningTrades => FindViewById<TextView>(Resource.Id.winningTradesValueTextView);

    private TextView LargestWinningTradeLabel => FindViewById<TextView>(Resource.Id.largestWinningTradeLabelTextView);
    private TextView LargestWinningTrade => FindViewById<TextView>(Resource.Id.largestWinningTradeValueTextView);
    private TextView LargestWinningTradeCurrency => FindViewById<TextView>(Resource.Id.largestWinningTradeCurrencyTextView);

    private TextView LosingTradesLabel => FindViewById<TextView>(Resource.Id.losingTradesLabelTextView);
    private TextView LosingTrades => FindViewById<TextView>(Resource.Id.losingTradesValueTextView);

    private TextView LargestLosingTradeLabel => FindViewById<TextView>(Resource.Id.largestLosingTradeLabelTextView);
    private TextView LargestLosingTrade => FindViewById<TextView>(Resource.Id.largestLosingTradeValueTextView);
    private TextView LargestLosingTradeCurrency => FindViewById<TextView>(Resource.Id.largestLosingTradeCurrencyTextView);

    private TextView AverageTradeLabel => FindViewById<TextView>(Resource.Id.averageTradeLabelTextView);
    private TextView AverageTrade => FindViewById<TextView>(Resource.Id.averageTradeValueTextView);
    private TextView AverageTradeCurrency => FindViewById<TextView>(Resource.Id.averageTradeCurrencyTextView);

    private TextView SharpeRatioLabel => FindViewById<TextView>(Resource.Id.sharpeRatioLabelTextView);
    private TextView SharpeRatio => FindViewById<TextView>(Resource.Id.sharpeRatioValueTextView);

    private TextView SortinoRatioLabel => FindViewById<TextView>(Resource.Id.sortinoRatioLabelTextView);
    private TextView SortinoRatio => FindViewById<TextView>(Resource.Id.sortinoRatioValueTextView);

    private TextView TotalPipsWonLabel => FindViewById<TextView>(Resource.Id.totalPipsWonLabelTextView);
    private TextView TotalPipsWon => FindViewById<TextView>(Resource.Id.totalPipsWonValueTextView);

    /// <summary>
    /// The ids for the average-pips row are named averageWinningTrade, so layout edits must keep
    /// those ids rather than names matching the property.
    /// </summary>
    private TextView AverageWonPerTradeLabel => FindViewById<TextView>(Resource.Id.averageWinningTradeLabelTextView);
    private TextView AverageWonPerTrade => FindViewById<TextView>(Resource.Id.averageWinningTradeValueTextView);

    private TextView AverageTradeDurationLabel => FindViewById<TextView>(Resource.Id.averageTradeDurationLabelTextView);
    private TextView AverageTradeDuration => FindViewById<TextView>(Resource.Id.averageTradeDurationValueTextView);
    
    private TextView UsdVolumeTradedLabel => FindViewById<TextView>(Resource.Id.usdVolumeTradedLabelTextView);
    private TextView UsdVolumeTraded => FindViewById<TextView>(Resource.Id.usdVolumeTradedValueTextView);
}

/*
 * Shows a card of a strategy provider's main terms (deposit currency, leverage, minimum
 * investment, and performance, management and volume fees) by inflating a fixed layout.
 * CreateBindings ties the value views to the nested MainDetailsViewModel. Localize fills the fixed
 * captions and unit labels from localized strings. Both overrides call the base version first.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
	/// <summary>
	/// The Register attribute gives this view its Java-side class name, which is the name a layout
	/// XML file uses to inflate it.
	/// </summary>
	[Register("ctrader.StrategyProviderDetailsCardView")]
	public class StrategyProviderDetailsCardView : BindableView<StrategyProviderDetailsCardView, IStrategyProviderDetailsCardViewModel>
	{
		/// <summary>
		/// Turns the leverage number into a ratio. 500 gives "1:500". N0 drops decimals and adds
		/// group separators, so 1000 gives "1:1,000" under a culture that groups digits with
		/// commas.
		/// </summary>
		private const string LeverageFormat = "1:{0:N0}";

		/// <summary>
		/// Every Resource.Id looked up below must exist in this layout. Otherwise FindViewById
		/// returns null and Localize throws when it sets Text on that view.
		/// </summary>
		protected override int LayoutId { get; } = Resource.Layout.fragment_strategy_provider_details_main_details;

		/// <summary>
		/// Constructor for views created in code; it passes a null attribute set to the base.
		/// </summary>
		public StrategyProviderDetailsCardView(Context context) : base(context, null)
		{ }

		/// <summary>
		/// Constructor Android calls when it inflates the view from XML; it passes the layout
		/// attributes to the base.
		/// </summary>
		public StrategyProviderDetailsCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{ }

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<StrategyProviderDetailsCardView, IStrategyProviderDetailsCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindText(this.DepositCurrency, vm => vm.MainDetailsViewModel.DepositCurrency)
					  .BindText(Leverage, vm => vm.MainDetailsViewModel.Leverage, StringFormatConverter.Instance, LeverageFormat)
					  .BindText(MinInvestment, vm => vm.MainDetailsViewModel.MinInvestment)
					  .BindText(MinInvestmentCurrency, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)
					  .BindText(PerformanceFee, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent, StringFormatConverter.Instance, "{0:0.00%}")
					  .BindText(ManagementFee, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, StringFormatConverter.Instance, "{0:0.00%}")
					  .BindVisibility(ManagementFeeUnitLabel, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, Converters.NullToGoneNotNullToVisibleConverter.Instance)
					  .BindText(VolumeFee, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted)
					  .BindText(VolumeFeeCurrency, vm => vm.UsdCurrencyCode)
					  .BindVisibility(VolumeFeeUnitLabel, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, Converters.NullToGoneNotNullToVisibleConverter.Instance)
					  .BindVisibility(VolumeFeeCurrency, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, Converters.NullToGoneNotNullToVisibleConverter.Instance);
		}

		/// <summary>
		/// These captions are assigned once, not bound, so they only change when this method runs
		/// again.
		/// </summary>
		protected override void Localize()
		{
			base.Localize();

			this.CardLabel.Text = MobileStrings.Copy_StrategyDetails;
			this.DepositCurrencyLabel.Text = MobileStrings.Currency;
			this.LeverageLabel.Text = MobileStrings.Leverage;
			this.MinInvestmentLabel.Text = MobileStrings.Copy_MinimumInvestment;
			this.PerformanceFeeLabel.Text = MobileStrings.PerformanceFee;
			this.ManagementFeeLabel.Text = MobileStrings.ManagementFee;
			this.VolumeFeeLabel.Text = MobileStrings.VolumeFeeShort;
			this.ManagementFeeUnitLabel.Text = MobileStrings.PerAnnum;
			this.VolumeFeeUnitLabel.Text = MobileStrings.PerMil;
		}

		#region Properties

		/// <summary>
		/// Each property calls FindViewById on every access instead of keeping a reference, so
		/// every use repeats the lookup in this view's tree.
		/// </summary>
		private TextView CardLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_CardLabel);
		private TextView DepositCurrencyLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_DepositCurrencyLabel);
		private TextView DepositCurrency => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_DepositCurrency);
		private TextView LeverageLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_LeverageLabel);
		private TextView Leverage => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_Leverage);
		private TextView MinInvestmentLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_MinInvestmentLabel);
		private TextView MinInvestment => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_MinInvestment);
		private TextView MinInvestmentCurrency => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_MinInvestmentCurrency);
		private TextView PerformanceFeeLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_PerformanceFeeLabel);
		private TextView PerformanceFee => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_PerformanceFee);
		private TextView ManagementFeeLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_ManagementFeeLabel);
		private TextView ManagementFeeUnitLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_ManagementFeeUnitLabel);
		private TextView ManagementFee => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_ManagementFee);
		private TextView VolumeFeeLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_VolumeFeeLabel);
		private TextView VolumeFeeUnitLabel => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_VolumeFeeUnitLabel);
		private TextView VolumeFee => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_VolumeFee);
		private TextView VolumeFeeCurrency => FindViewById<TextView>(Resource.Id.StrategyDetailsCard_VolumeFeeCurrency);

		#endregion
	}
}

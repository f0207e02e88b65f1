/*
 * Presents one strategy-provider row of a RecyclerView from an IStrategyProviderListItemViewModel.
 * Localize fills the fixed label texts, and CreateBindings connects the row's views to the view
 * model: texts, visibility, click commands, the favorite icon and the child views' data contexts.
 * OnAttachedToWindow widens the favorite button's touch area each time the row is attached. Every
 * view is found by resource id each time its property is read, so the holder keeps no view fields.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
	public class StrategyProviderListItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        /// <summary>
        /// This value is passed to IncreaseTapableAreaForOnlyOneViewInParent on every attach, so it
        /// is the only place to change how far the favorite button's touch area is widened.
        /// </summary>
        private const int AddToFavoritesButtonExtraTapAreaInDiu = 16;


        public StrategyProviderListItemRecyclerViewHolder(
			View itemView,
			IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}


        /// <summary>
        /// A recycled holder can be attached many times, and each attach repeats the call with the
        /// same value of 16.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // This runs after the base attach logic, so the button is already in the attached
            // hierarchy when its tap area is changed.
            ToggleIsFavoriteStatusImageButton.IncreaseTapableAreaForOnlyOneViewInParent(AddToFavoritesButtonExtraTapAreaInDiu);
        }

        /// <summary>
        /// Only the Free label comes from MobileStrings. The other labels are fixed abbreviations
        /// and single letters that are not localized.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            ManagementFeeLabelTextView.Text = "M:";
            PerformanceFeeLabelTextView.Text = "P:";
            VolumeLabelTextView.Text = "V:";
            MinInvLabelTextView.Text = "Min. Inv.:";
            FreeLabelTextView.Text = MobileStrings.StrategyProviderRecyclerViewHolder_Free;
            // L and D never show together, because CreateBindings shows one and hides the other
            // from the same IsLive value.
            LiveSignTextView.Text = "L";
            DemoSignTextView.Text = "D";
        }

        /// <summary>
        /// All bindings are added in one fluent chain on the supplied set, and each call returns
        /// the set for the next call.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            bindingSet
                .BindText(
                    StrategyNameTextView,
                    vm => vm.MainDetailsViewModel.StrategyProviderName)

                .BindText(
                    MinInvCurrencyTextView,
                    vm => vm.MainDetailsViewModel.MinInvestmentCurrency)
                .BindText(
                    MinInvValueTextView,
                    vm => vm.MainDetailsViewModel.MinInvestment)

                .BindText(
                    ManagementFeeValueTextView,
                    vm => vm.MainDetailsViewModel.ManagementFeeInPercent,
                    DecimalToStringConverter.Instance,
                    "{0:0.00%}")
                .BindText(
                    PerformanceFeeValueTextView,
                    vm => vm.MainDetailsViewModel.PerformanceFeeInPercent,
                    DecimalToStringConverter.Instance,
                    "{0:0.00%}")
                .BindText(
                    VolumeValueTextView,
                    vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted,
                    StringFormatConverter.Instance,
                    "$\u00a0{0}")

                .BindVisibility(
                    FreeLabelTextView,
                    vm => vm.MainDetailsViewModel.IsFree)

                .BindInvertedVisibility(
                    ManagementFeeLabelTextView,
                    vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(
                    ManagementFeeValueTextView,
                    vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(
                    PerformanceFeeLabelTextView,
                    vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(
                    PerformanceFeeValueTextView,
                    vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(
                    VolumeLabelTextView,
                    vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(
                    VolumeValueTextView,
                    vm => vm.MainDetailsViewModel.IsFree)

                .BindVisibility(
                    LiveSignTextView,
                    vm => vm.MainDetailsViewModel.IsLive)

                .BindInvertedVisibility(
                    DemoSignTextView,
                    vm => vm.MainDetailsViewModel.IsLive)

                .BindClickAndEnability(
                    ItemView,
                    vm => vm.ShowDetailsCommand)
                .BindClickAndEnability(
                    ToggleIsFavoriteStatusImageButton,
                    vm => vm.ToggleIsFavoriteStatusCommand)
                .BindDrawableId(
                    ToggleIsFavoriteStatusImageButton,
                    vm => vm.IsFavorite,
                    value => value
                        ? ImageResourceId.FavoriteDrawableId
                        : ImageResourceId.AddToFavoriteDrawableId)

                .BindDataContext(
                    RoiChartView,
                    vm => vm.RoiChartViewModel)
                .BindDataContext(
                    DeletedOverlay,
                    vm => vm);
        }


        /// <summary>
        /// Like every view property below, this calls FindViewById on each read, so repeated reads
        /// repeat the lookup.
        /// </summary>
        AppCompatImageButton ToggleIsFavoriteStatusImageButton
            => FindViewById<AppCompatImageButton>(Resource.Id.StrategyProviderRecyclerViewHolderToggleIsFavoriteStatusImageButton);

        TextView LiveSignTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderLiveSignTextView);

        /// <summary>
        /// This resource id has no "TextView" suffix, unlike the ids of the other views.
        /// </summary>
        TextView DemoSignTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderDemoSign);

        TextView StrategyNameTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderStrategyNameTextView);

        /// <summary>
        /// CreateBindings ties this label's visibility directly to IsFree. It is the only
        /// fee-related view that does not use inverted visibility.
        /// </summary>
        TextView FreeLabelTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderFreeLabelTextView);

        TextView MinInvLabelTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderMinInvLabelTextView);
        TextView MinInvCurrencyTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderMinInvCurrencyTextView);
        /// <summary>
        /// This value comes from MinInvestment as bound text, and no converter or format is applied
        /// to it.
        /// </summary>
        TextView MinInvValueTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderMinInvValueTextView);

        TextView ManagementFeeLabelTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderManagementFeeLabelTextView);
        TextView ManagementFeeValueTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderManagementFeeValueTextView);

        TextView PerformanceFeeLabelTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderPerformanceFeeLabelTextView);
        /// <summary>
        /// This text is formatted the same way as the management fee value, as a percentage with
        /// two decimals.
        /// </summary>
        TextView PerformanceFeeValueTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderPerformanceFeeValueTextView);

        TextView VolumeLabelTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderVolumeLabelTextView);
        /// <summary>
        /// This view shows CommissionRateInUsdFormatted behind the "$" prefix. It is hidden for
        /// free providers.
        /// </summary>
        TextView VolumeValueTextView
            => FindViewById<TextView>(Resource.Id.StrategyProviderRecyclerViewHolderVolumeValueTextView);

        /// <summary>
        /// This view's data context is the item's RoiChartViewModel, so the chart follows that
        /// nested view model instead of the row view model.
        /// </summary>
        RoiChartForListView RoiChartView
            => FindViewById<RoiChartForListView>(Resource.Id.StrategyProviderRecyclerViewHolderRoiChartView);

        /// <summary>
        /// This overlay's data context is the whole item view model, so it can read the same
        /// properties as this holder.
        /// </summary>
        StrategyProviderListItemDeletedOverlay DeletedOverlay
            => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.StrategyProviderRecyclerViewHolderDeletedOverlay);
	}
}

/*
 * Binds one strategy-provider card in a RecyclerView list to an
 * IStrategyProviderListItemViewModel, drawing from its MainDetailsViewModel, its RoiChartViewModel
 * and its own commands and IsFavorite flag. Localize fills the fixed label captions, and
 * CreateBindings wires each data-bound widget into the fluent binding set it receives. The widgets
 * are reached through private expression-bodied properties that look the view up by resource id on
 * every access, so neither override holds any view references of its own.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Common.Domain.Copy.Roi;
using Core.Framework.Extension;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Extensions;
using AndroidX.ConstraintLayout.Widget;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// Card holder for one list item; any other caller of the inherited view holder flow reaches
    /// these overrides through the base type.
    /// </summary>
    public class StrategyProviderCardItemRecyclerViewHolder : BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>
    {
        public StrategyProviderCardItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) :
            base(itemView, context)
        { }

        /// <summary>
        /// Calls base.Localize first, then sets the captions that do not depend on item data.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            AllTimeTwroiLabelTextView.Text = MobileStrings.Copy_AllTimeROI;
            // These fee, volume, minimum-investment and account-type captions are literal text
            // rather than MobileStrings entries, so they read the same whatever the language of
            // the localized strings.
            ManagementFeeLabelTextView.Text = "M:";
            PerformanceFeeLabelTextView.Text = "P:";
            VolumeLabelTextView.Text = "V:";
            MinInvLabelTextView.Text = "Min. Inv.:";
            FreeLabelTextView.Text = MobileStrings.StrategyProviderRecyclerViewHolder_Free;
            DemoAccountTypeTextView.Text = "Demo";
            LiveAccountTypeTextView.Text = "Live";
        }

        /// <summary>
        /// IsFree drives a mutually exclusive group. The Free label is bound directly, while the
        /// management fee label and value, VolumeLayout and PerformanceFeeLayout use inverted
        /// visibility, so a free strategy shows only the Free caption in their place. Minimum
        /// investment is not tied to IsFree and shows either way. The Live and Demo labels share
        /// IsLive in the same way, one bound directly and one inverted. Both StartClickableArea and
        /// EndClickableArea run ShowDetailsCommand.
        /// </summary>
        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IStrategyProviderListItemViewModel>, IStrategyProviderListItemViewModel> bindingSet)
        {
            bindingSet
                .BindVisibility(LiveAccountTypeTextView, vm => vm.MainDetailsViewModel.IsLive)
                .BindInvertedVisibility(DemoAccountTypeTextView, vm => vm.MainDetailsViewModel.IsLive)
                .BindText(StrategyNameTextView, vm => vm.MainDetailsViewModel.StrategyProviderName)
                .BindClickAndEnability(ShareImageView, vm => vm.ShareCommand)
                .BindClickAndEnability(ToggleIsFavoriteStatusImageButton, vm => vm.ToggleIsFavoriteStatusCommand)
                .BindDrawableId(ToggleIsFavoriteStatusImageButton, vm => vm.IsFavorite, value => value ? Resource.Drawable.ic_star_on : Resource.Drawable.ic_star_off)
                .BindText(AvatarTextView, vm => vm.MainDetailsViewModel.UserNickname, userNickname => userNickname.OnlyFirstLetterInUpperCase())
                .BindText(UserNicknameTextView, vm => vm.MainDetailsViewModel.UserNickname)
                .BindText(MinInvCurrencyTextView, vm => vm.MainDetailsViewModel.MinInvestmentCurrency)
                .BindText(MinInvValueTextView, vm => vm.MainDetailsViewModel.MinInvestment)
                .BindText(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.ManagementFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")
                .BindText(PerformanceFeeValueTextView, vm => vm.MainDetailsViewModel.PerformanceFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}")
                .BindText(VolumeValueTextView, vm => vm.MainDetailsViewModel.CommissionRateInUsdFormatted, StringFormatConverter.Instance, "$\u00A0{0}")
                .BindVisibility(FreeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(ManagementFeeLabelTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(ManagementFeeValueTextView, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(VolumeLayout, vm => vm.MainDetailsViewModel.IsFree)
                .BindInvertedVisibility(PerformanceFeeLayout, vm => vm.MainDetailsViewModel.IsFree)
                .BindClickAndEnability(StartClickableArea, vm => vm.ShowDetailsCommand)
                .BindClickAndEnability(EndClickableArea, vm => vm.ShowDetailsCommand)
                .BindText(RoiLabelTextView, vm => vm.RoiChartViewModel.StrategyRoiPeriod, period => period.ToShortDisplayName())
                .BindText(RoiValueTextView, vm => vm.RoiChartViewModel.ExtremumViewModel.Value, RoiValueInPercentToFormattedStringConverter.Instance)
                .BindTextColorResourceId(RoiValueTextView, vm => vm.RoiChartViewModel.ExtremumViewModel.Value, EquityToColorConverter.Instance)
                .BindText(AllTimeTwroiValueTextView, vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi, RoiValueInRateToFormattedStringConverter.Instance)
                .BindTextColorResourceId(AllTimeTwroiValueTextView, vm => vm.MainDetailsViewModel.ProviderAllTimeTwroi, EquityToColorConverter.Instance)
                .BindProperty(RoiChartCanvasView, v => v.Rois, vm => vm.RoiChartViewModel.Rois)
                .BindProperty(RoiChartCanvasView, v => v.IsLive, vm => vm.RoiChartViewModel.IsLive)
                .BindDataContext(DeletedOverlay, vm => vm);
        }

        /// <summary>
        /// Each of these properties calls FindViewById again on every access instead of caching the
        /// result, so each use inside Localize or CreateBindings does its own lookup.
        /// </summary>
        private TextView DemoAccountTypeTextView => FindViewById<TextView>(Resource.Id.DemoAccountTypeTextView);
        private TextView LiveAccountTypeTextView => FindViewById<TextView>(Resource.Id.LiveAccountTypeTextView);
        private TextView StrategyNameTextView => FindViewById<TextView>(Resource.Id.StrategyNameTextView);
        private TextView FreeLabelTextView => FindViewById<TextView>(Resource.Id.FreeLabelTextView);
        private TextView MinInvLabelTextView => FindViewById<TextView>(Resource.Id.MinInvLabelTextView);
        private TextView MinInvCurrencyTextView => FindViewById<TextView>(Resource.Id.MinInvCurrencyTextView);
        private TextView MinInvValueTextView => FindViewById<TextView>(Resource.Id.MinInvValueTextView);
        private TextView ManagementFeeLabelTextView => FindViewById<TextView>(Resource.Id.ManagementFeeLabelTextView);
        private TextView ManagementFeeValueTextView => FindViewById<TextView>(Resource.Id.ManagementFeeValueTextView);
        private TextView PerformanceFeeLabelTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeLabelTextView);
        private TextView PerformanceFeeValueTextView => FindViewById<TextView>(Resource.Id.PerformanceFeeValueTextView);
        private TextView VolumeLabelTextView => FindViewById<TextView>(Resource.Id.VolumeLabelTextView);
        private TextView VolumeValueTextView => FindViewById<TextView>(Resource.Id.VolumeValueTextView);
        /// <summary>
        /// Custom chart view whose Rois and IsLive properties are set through BindProperty rather
        /// than through a text or visibility helper.
        /// </summary>
        private RoiChartCanvasView RoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.RoiChartCanvasView);
        private AppCompatImageButton ToggleIsFavoriteStatusImageButton => FindViewById<AppCompatImageButton>(Resource.Id.ToggleIsFavoriteStatusImageButton);
        private AppCompatImageButton ShareImageView => FindViewById<AppCompatImageButton>(Resource.Id.ShareImageView);
        private TextView AvatarTextView => FindViewById<TextView>(Resource.Id.AvatarTextView);
        private TextView UserNicknameTextView => FindViewById<TextView>(Resource.Id.UserNicknameTextView);
        private TextView AllTimeTwroiLabelTextView => FindViewById<TextView>(Resource.Id.AllTimeTwroiLabelTextView);
        private TextView AllTimeTwroiValueTextView => FindViewById<TextView>(Resource.Id.AllTimeTwroiValueTextView);
        private TextView RoiLabelTextView => FindViewById<TextView>(Resource.Id.RoiLabelTextView);
        private TextView RoiValueTextView => FindViewById<TextView>(Resource.Id.RoiValueTextView);
        private ConstraintLayout VolumeLayout => FindViewById<ConstraintLayout>(Resource.Id.VolumeLayout);
        private ConstraintLayout PerformanceFeeLayout => FindViewById<ConstraintLayout>(Resource.Id.PerformanceFeeLayout);
        private View StartClickableArea => FindViewById<View>(Resource.Id.StartClickableArea);
        private View EndClickableArea => FindViewById<View>(Resource.Id.EndClickableArea);
        /// <summary>
        /// Overlay view bound to the entire item view model, so it reads whatever it needs from the
        /// item itself.
        /// </summary>
        private StrategyProviderListItemDeletedOverlay DeletedOverlay => FindViewById<StrategyProviderListItemDeletedOverlay>(Resource.Id.StrategyProviderListItemDeletedOverlay);
    }
}

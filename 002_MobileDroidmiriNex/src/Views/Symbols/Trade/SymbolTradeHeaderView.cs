/*
 * Shows a symbol's trade header: status icon, favourite star, name, price change in percent and
 * pips, and the high, low and spread values. Prebind fills every view once from the current view
 * model by calling the converters' static methods, then returns BindMode.OneTime. CreateBindings
 * registers live bindings that use the same converters' Instance objects, so later view-model
 * changes update the same views. The High, Low and Spread format patterns are shared by both
 * paths. Views are looked up by resource id each time they are used.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Converters.Symbols;
using Mobile.ViewModels.Symbols.Trade;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    [Register("mirinex.SymbolTradeHeaderView")]
    public class SymbolTradeHeaderView : BindableConstraintView<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel>
    {
        /// <summary>
        /// These patterns are used in Prebind and also passed as the converter parameter in
        /// CreateBindings, so the first values and the live values use the same prefix.
        /// </summary>
        private const string HighFormat = "H:{0}";
        private const string LowFormat = "L:{0}";
        private const string SpreadFormat = "S:{0}";

        [UsedImplicitly]
        public SymbolTradeHeaderView(Context context) : base(context, null)
        {
        }

        #region Constructors

        public SymbolTradeHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        #endregion

        protected override int LayoutId => Resource.Layout.view_symbol_trade_container;

        /// <summary>
        /// The base result is ignored and BindMode.OneTime is always returned, after every view has
        /// been set directly from the view model passed in.
        /// </summary>
        public override BindMode Prebind(ISymbolTradeHeaderViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The status icon takes its image from the converter and is Gone, so it takes no
            // layout space, only when StatusButtonStatus is Hidden. The favourite star below
            // follows the same pattern with FavoriteButtonStatus.
            var symbolStatusImageResourceId = SymbolStatusIconToLargeImageIdConverter.Convert(viewModel.InfoViewModel.Status.SymbolStatusIcon);
            StatusImageView.SetImageResource(symbolStatusImageResourceId);
            StatusImageView.Visibility = viewModel.StatusButtonStatus == StatusButtonStatus.Hidden
                ? ViewStates.Gone
                : ViewStates.Visible;

            var starImageResourceId = BelongsToCurrentWatchlistToStarImageConverter.Convert(viewModel.InfoViewModel.IsBelongsToCurrentWatchlist);
            FavoriteImageView.SetImageResource(starImageResourceId);
            FavoriteImageView.Visibility = viewModel.FavoriteButtonStatus == FavoriteButtonStatus.Hidden
                ? ViewStates.Gone
                : ViewStates.Visible;
            
            SymbolNameTextView.Text = viewModel.InfoViewModel.Name;
            // Two colours come from the same symbol state. The first uses the converter's default
            // and colours the name. The second passes c_black_54 as an argument and colours high,
            // low and spread.
            var symbolNameTextColor =
                SymbolStateToTextColorConverter.ConvertStatic(viewModel.InfoViewModel.Status.SymbolState)
                    .ColorFromResourceId();
            var secondarySymbolNameTextColor =
                SymbolStateToTextColorConverter.ConvertStatic(viewModel.InfoViewModel.Status.SymbolState,
                        Resource.Color.c_black_54)
                    .ColorFromResourceId();
            SymbolNameTextView.SetTextColor(symbolNameTextColor);

            // The colour is worked out from SymbolPriceDeviationInPercentage, while the text comes
            // from PriceDeviationInPercentage, which is a different property. The pips pair below
            // is split the same way.
            var daySymbolPriceDeviationInPercentageColor =
                DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPercentage)
                    .ColorFromResourceId();
            PriceDeviationInPercentageTextView.Text =
                DailyChangePercentConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPercentage);
            PriceDeviationInPercentageTextView.SetTextColor(daySymbolPriceDeviationInPercentageColor);

            var daySymbolPriceDeviationInPipsColor =
                DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPips)
                    .ColorFromResourceId();
            PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPips);
            PriceDeviationInPipsTextView.SetTextColor(daySymbolPriceDeviationInPipsColor);

            HighTextView.Text = StringFormatConverter.ConvertStatic(HighFormat, viewModel.InfoViewModel.High);
            HighTextView.SetTextColor(secondarySymbolNameTextColor);
            LowTextView.Text = StringFormatConverter.ConvertStatic(LowFormat, viewModel.InfoViewModel.Low);
            LowTextView.SetTextColor(secondarySymbolNameTextColor);

            // The spread text and colour are set only when QuotesViewModel exists. Otherwise the
            // spread view keeps whatever text and colour it already had.
            if (viewModel.QuotesViewModel != null)
            {
                SpreadTextView.Text = StringFormatConverter.ConvertStatic(SpreadFormat, viewModel.QuotesViewModel.Spread);
                SpreadTextView.SetTextColor(secondarySymbolNameTextColor);
            }

            return BindMode.OneTime;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The innermost call runs first and binds the star's click and enabled state to the
            // watchlist command. Its return value is passed as the first argument of the
            // visibility binding, and that call's result in turn goes to the drawable binding. The
            // status icon below is chained the same way.
            bindingSet.BindDrawableId(
                bindingSet.BindVisibility(
                    bindingSet.BindClickAndEnability(FavoriteImageView, vm => vm.InfoViewModel.ManageSymbolInWatchlistsCommand),
                    FavoriteImageView, vm => vm.FavoriteButtonStatus, FavoriteButtonStatusToVisibleConverter.Instance),
                FavoriteImageView, vm => vm.InfoViewModel.IsBelongsToCurrentWatchlist, BelongsToCurrentWatchlistToStarImageConverter.Instance);

            bindingSet.BindImageResourceFromId(
                bindingSet.BindVisibility(
                    bindingSet.BindClickAndEnability(StatusImageView, vm => vm.InfoViewModel.DescribeSymbolStateCommand),
                    StatusImageView, vm => vm.StatusButtonStatus, StatusButtonStatusToVisibleConverter.Instance),
                StatusImageView, vm => vm.InfoViewModel.Status.SymbolStatusIcon, SymbolStatusIconToLargeImageIdConverter.Instance);

            bindingSet.BindText(SymbolNameTextView, vm => vm.InfoViewModel.Name);
            // The live name colour uses the converter instance with no parameter, matching the
            // default colour that Prebind applied.
            bindingSet.BindTextColorResourceId(SymbolNameTextView, vm => vm.InfoViewModel.Status.SymbolState,
                SymbolStateToTextColorConverter.Instance);

            bindingSet.BindText(PriceDeviationInPercentageTextView, vm => vm.InfoViewModel.PriceDeviationInPercentage,
                DailyChangePercentConverter.Instance);
            bindingSet.BindTextColorResourceId(PriceDeviationInPercentageTextView, vm => vm.InfoViewModel.SymbolPriceDeviationInPercentage, DailyChangeToColorConverter.Instance);

            bindingSet.BindText(PriceDeviationInPipsTextView, vm => vm.InfoViewModel.PriceDeviationInPips,
                DailyChangePipsConverter.Instance);
            bindingSet.BindTextColorResourceId(PriceDeviationInPipsTextView, vm => vm.InfoViewModel.SymbolPriceDeviationInPips, DailyChangeToColorConverter.Instance);

            bindingSet.BindText(HighTextView, vm => vm.InfoViewModel.High, StringFormatConverter.Instance, HighFormat);
            // High, low and spread are bound to the symbol state through the converter with no
            // c_black_54 parameter, unlike the colour Prebind gave them.
            bindingSet.BindTextColorResourceId(HighTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);
            bindingSet.BindText(LowTextView, vm => vm.InfoViewModel.Low, StringFormatConverter.Instance, LowFormat);
            bindingSet.BindTextColorResourceId(LowTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);

            // Unlike Prebind, this binding has no null check on QuotesViewModel. The binding path
            // goes through it directly.
            bindingSet.BindText(SpreadTextView, vm => vm.QuotesViewModel.Spread, StringFormatConverter.Instance, SpreadFormat);
            bindingSet.BindTextColorResourceId(SpreadTextView, vm => vm.InfoViewModel.Status.SymbolState, SymbolStateToTextColorConverter.Instance);
        }

        #region Views

        /// <summary>
        /// Each property runs FindViewById on every access. The ids must exist in
        /// view_symbol_trade_container for these lookups to return a view.
        /// </summary>
        private TextView SpreadTextView => FindViewById<TextView>(Resource.Id.tvSpread);
        private TextView LowTextView => FindViewById<TextView>(Resource.Id.tvLow);
        private TextView HighTextView => FindViewById<TextView>(Resource.Id.tvHigh);
        private TextView PriceDeviationInPipsTextView => FindViewById<TextView>(Resource.Id.tvPipChange);
        private TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(Resource.Id.tvPercentage);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.tvSymbolInfo);
        private ImageView StatusImageView => FindViewById<ImageView>(Resource.Id.imgStatus);
        private ImageView FavoriteImageView => FindViewById<ImageView>(Resource.Id.imgStar);

        #endregion
    }
}

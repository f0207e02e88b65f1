/*
 * Full-screen fragment that shows the details of one Trading Central target, inflated from
 * trading_central_target_details. All content comes from TradingCentralTargetDetailsViewModel
 * through one fluent binding set: texts, an optional image, link-enabled details and disclaimer,
 * and an optional trade view. The private view properties look each child up by id on every
 * access.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.TradingCentral.Details
{
    public class TradingCentralTargetDetailsView : BaseFullScreenFragment<TradingCentralTargetDetailsViewModel>
    {
        protected override int LayoutId => Resource.Layout.trading_central_target_details;

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<TradingCentralTargetDetailsViewModel>,
                TradingCentralTargetDetailsViewModel> bindingSet)
        {
            // The base bindings are created first and the target bindings are added to the same
            // set.
            base.CreateBindings(view, bindingSet);

            // The image is hidden when ImageViewModel is null, so the image binding, which reads
            // through ImageViewModel, only shows a picture when one exists. TradeViewModel becomes
            // the trade view's data context, and the view is hidden when it is null. Details and
            // disclaimer go through the link-aware text binding rather than plain text.
            bindingSet.BindText(SymbolNameAndTargetPriceTextView, vm => vm.SymbolNameAndTargetPrice)
                .BindText(UserDateTimeTextView, vm => vm.UserDateTimeString)
                .BindText(TargetTitleTextView, vm => vm.TargetTitle)
                .BindVisibility(ImageView, vm => vm.ImageViewModel, vm => vm != null)
                .BindImageFromByteArray(ImageView, vm => vm.ImageViewModel.Image)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindTextWithLinks(DetailsTextView, vm => vm.Details)
                .BindDataContext(TargetTradeView, vm => vm.TradeViewModel)
                .BindVisibility(TargetTradeView, vm => vm.TradeViewModel, vm => vm != null)
                .BindTextWithLinks(DisclaimerTextView, vm => vm.Disclaimer);
        }

        /// <summary>
        /// The combined symbol and target price text lives in the view with the layout's generic
        /// title id, not a target_details id.
        /// </summary>
        private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.title);

        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.target_details_datetime_text_view);

        private TextView TargetTitleTextView => FindViewById<TextView>(Resource.Id.target_details_title_text_view);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.target_details_image);

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.target_details_summary);

        private TextView DetailsTextView => FindViewById<TextView>(Resource.Id.target_details_details);

        /// <summary>
        /// TargetTradeView gets its own data context from TradeViewModel rather than this
        /// fragment's view model.
        /// </summary>
        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.target_details_trade_view);

        private TextView DisclaimerTextView => FindViewById<TextView>(Resource.Id.target_details_disclaimer);
    }
}

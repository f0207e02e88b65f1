/*
 * Shows a full-screen long/short target details screen by binding header, conviction, profit
 * estimate, image, trade sub-view, seven price rows, the update block and an HTML description to
 * nested view models of the screen view model. When the layout is created, a web view client is
 * attached, and its page-finished event swaps the progress bar for the main container. Localize
 * sets the update, source and price captions, mixing localized strings with fixed English text.
 * Each widget is reached through a property that looks it up by resource id on every read.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp.Details
{
    public class BbspLongShortTargetDetailsView : BaseFullScreenFragment<IBbspLongShortTargetDetailsScreenViewModel>
    {
		#region Variables
		
		/// <summary>
		/// Kept in a field so the same instance that received the PageFinished handler can be
		/// unsubscribed in OnLayoutDestroy. It is null until OnLayoutCreated runs.
		/// </summary>
		private CommonWebViewClient _webViewClient;

		#endregion

        /// <summary>
        /// Every Resource.Id looked up by the properties below must exist in this layout.
        /// </summary>
        protected override int LayoutId => Resource.Layout.ChartTargetBbspLongShortDetails;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IBbspLongShortTargetDetailsScreenViewModel>, IBbspLongShortTargetDetailsScreenViewModel> bindingSet)
        {
            // The base call runs first, so the base fragment's bindings are added to the same set
            // before these.
            base.CreateBindings(view, bindingSet);

            // Each Bind call returns the set, so the bindings build up along one chain. The
            // sources are nested view models such as HeaderViewModel, CommonDetailsViewModel and
            // PricesViewModel.
            bindingSet.BindText(ChartTypeTextView, vm => vm.HeaderViewModel.ChartType)
                .BindText(ConvictionTextView, vm => vm.CommonDetailsViewModel.Conviction)
                .BindVisibility(UpdatedTextView, vm => vm.CommonDetailsViewModel.WasUpdated)
                .BindText(SymbolNameTextView, vm => vm.HeaderViewModel.SymbolTitle)
                .BindText(UserDateTimeTextView, vm => vm.HeaderViewModel.DateTimeString)
                .BindText(TargetTitleTextView, vm => vm.CommonDetailsViewModel.TargetTitle)
                .BindText(PriceAndPipsTextView, vm => vm.EstimatedProfitViewModel.Value)
                .BindVisibility(PriceAndPipsTextView, vm => vm.EstimatedProfitViewModel.Value, NullToGoneNotNullToVisibleConverter.Instance)
                .BindImageFromByteArray(ImageView, vm => vm.CommonDetailsViewModel.ImageData)
                .BindDataContext(TargetTradeView, vm => vm.TradeViewModel)

                .BindText(EntryValueTextView, vm => vm.PricesViewModel.EntryPrice)
                .BindText(TargetPriceValueTextView, vm => vm.PricesViewModel.TargetPrice)
                .BindText(MaxTargetValueTextView, vm => vm.PricesViewModel.MaxTargetPrice)
                .BindText(MinTargetValueTextView, vm => vm.PricesViewModel.MinTargetPrice)
                .BindText(AlternativeTargetValueTextView, vm => vm.PricesViewModel.AlternativeTargetPrice)
                .BindText(ConfirmationValueTextView, vm => vm.PricesViewModel.ConfirmationPrice)
                .BindText(PivotValueTextView, vm => vm.PricesViewModel.PivotPrice)
                .BindText(UpdatedDescriptionTextView, vm => vm.CommonDetailsViewModel.DescriptionUpdate)
                .BindVisibility(UpdatedViewsContainer, vm => vm.CommonDetailsViewModel.WasUpdated)
                .BindHtmlContent(DetailsWebView, vm => vm.CommonDetailsViewModel.Description);
		}

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The handler is subscribed before the client is attached to the web view, so the
            // first page load cannot finish without it.
            _webViewClient = new CommonWebViewClient();
            _webViewClient.PageFinished += OnPageFinished;
            DetailsWebView.SetWebViewClient(_webViewClient);
        }

        protected override void OnLayoutDestroy()
        {
            // Removes the handler added in OnLayoutCreated, so the client no longer calls into
            // this fragment after its layout is destroyed.
            _webViewClient.PageFinished -= OnPageFinished;

            base.OnLayoutDestroy();
        }

        /// <summary>
        /// Swaps the progress bar for the main container when the web view reports a finished page,
        /// so the details appear together with their HTML description.
        /// </summary>
        private void OnPageFinished()
        {
            ProgressBar.Visibility = ViewStates.Gone;
            MainContainer.Visibility = ViewStates.Visible;
        }

		protected override void Localize(View view)
        {
            base.Localize(view);

			// The badge and the update block title share one localized string.
			UpdatedTextView.Text = MobileStrings.BbspTarget_Updated;
            UpdatedTitleTextView.Text = MobileStrings.BbspTarget_Updated;

            // These price captions are fixed English literals, unlike the MobileStrings values
            // used above and below.
            EntryTitleTextView.Text = "Entry";
            TargetPriceTitleTextView.Text = "Target";
            MaxTargetTitleTextView.Text = "Max target";
            MinTargetTitleTextView.Text = "Min target";
            AlternativeTargetTitleTextView.Text = "Alternative target";
            ConfirmationTitleTextView.Text = "Confirmation";
            PivotTitleTextView.Text = "Pivot";

            SourceTextView.Text = MobileStrings.BbspTarget_Source;
            BbspTextView.Text = "BBSP";
        }

        /// <summary>
        /// There is no caching: each read calls FindViewById again, so bindings and handlers get
        /// whatever view the layout holds at that moment.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

        private View MainContainer => FindViewById<View>(Resource.Id.main);

        private TextView ChartTypeTextView => FindViewById<TextView>(Resource.Id.chartTypeTextView);

        private TextView UpdatedTextView => FindViewById<TextView>(Resource.Id.updatedTextView);

        private TextView ConvictionTextView => FindViewById<TextView>(Resource.Id.convictionTextView);

        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolNameTextView);

        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.userDateTimeTextView);

        private TextView TargetTitleTextView => FindViewById<TextView>(Resource.Id.targetTitleTextView);

        private TextView PriceAndPipsTextView => FindViewById<TextView>(Resource.Id.priceAndPipsValueTextView);

        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.imageView);

        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.targetTradeView);

        private TextView EntryTitleTextView => FindViewById<TextView>(Resource.Id.entryTitleTextView);

        private TextView TargetPriceTitleTextView => FindViewById<TextView>(Resource.Id.targetPriceTitleTextView);

        private TextView MaxTargetTitleTextView => FindViewById<TextView>(Resource.Id.maxTargetTitleTextView);

        private TextView MinTargetTitleTextView => FindViewById<TextView>(Resource.Id.minTargetTitleTextView);

        /// <summary>
        /// The id must be written exactly as it appears in the layout resource.
        /// </summary>
        private TextView AlternativeTargetTitleTextView => FindViewById<TextView>(Resource.Id.alternativceTargetTitleTextView);

        private TextView ConfirmationTitleTextView => FindViewById<TextView>(Resource.Id.confirmationTitleTextView);

        private TextView PivotTitleTextView => FindViewById<TextView>(Resource.Id.pivotTitleTextView);

        private TextView EntryValueTextView => FindViewById<TextView>(Resource.Id.entryValueTextView);

        private TextView TargetPriceValueTextView => FindViewById<TextView>(Resource.Id.targetPriceValueTextView);

        private TextView MaxTargetValueTextView => FindViewById<TextView>(Resource.Id.maxTargetValueTextView);

        private TextView MinTargetValueTextView => FindViewById<TextView>(Resource.Id.minTargetValueTextView);

        private TextView AlternativeTargetValueTextView => FindViewById<TextView>(Resource.Id.alternativeTargetValueTextView);

        private TextView ConfirmationValueTextView => FindViewById<TextView>(Resource.Id.confirmationValueTextView);

        private TextView PivotValueTextView => FindViewById<TextView>(Resource.Id.pivotValueTextView);

        /// <summary>
        /// Fully qualified because inside this namespace a bare WebView resolves to the project's
        /// Views.WebView namespace, not to the Android type.
        /// </summary>
        private Android.Webkit.WebView DetailsWebView => FindViewById<Android.Webkit.WebView>(Resource.Id.detailsWebView);

        private TextView UpdatedTitleTextView => FindViewById<TextView>(Resource.Id.updatedTitleTextView);

        private TextView UpdatedDescriptionTextView => FindViewById<TextView>(Resource.Id.updatedDescriptionTextView);

        private TextView SourceTextView => FindViewById<TextView>(Resource.Id.sourceTextView);

        private TextView BbspTextView => FindViewById<TextView>(Resource.Id.bbspTextView);

        /// <summary>
        /// Its visibility is bound to WasUpdated, so it hides the update title and description as
        /// one unit.
        /// </summary>
        private LinearLayout UpdatedViewsContainer => FindViewById<LinearLayout>(Resource.Id.updatedViewsContainer);
    }
}

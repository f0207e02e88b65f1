/*
 * Runs a full-screen fragment with the details of a neutral target: header texts, conviction, an
 * image from bytes, six resist and support prices, an optional update block and an HTML
 * description in a WebView. A CommonWebViewClient is attached when the layout is created. Its
 * PageFinished event hides the progress bar and reveals the main container, so the details appear
 * only once the HTML page has loaded. The handler is removed when the layout is destroyed.
 * OnLayoutCreated must therefore run before OnLayoutDestroy, or the unsubscribe would dereference
 * a null client.
 */
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.Views;

namespace Mobile.Droid.miriNex.Views.Chart.Targets.Bbsp.Details
{
    public class BbspNeutralTargetDetailsView : BaseFullScreenFragment<IBbspNeutralTargetDetailsScreenViewModel>
    {
        /// <summary>
        /// The client is kept in a field so that OnLayoutDestroy can detach the handler from the
        /// same instance that OnLayoutCreated subscribed to.
        /// </summary>
        private CommonWebViewClient _webViewClient;
        protected override int LayoutId => Resource.Layout.bbsp_target_details_neutral;
        /// <summary>
        /// Like every view property below, this runs FindViewById afresh on each access, so each
        /// one works only while the fragment's layout exists.
        /// </summary>
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.WebViewDetailsProgressBar);
        private View MainContainer => FindViewById<View>(Resource.Id.DetailsMainContainer);
        private TextView ChartTypeTextView => FindViewById<TextView>(Resource.Id.DetailsChartTypeTextView);
        private TextView UpdatedTextView => FindViewById<TextView>(Resource.Id.DetailsUpdatedTextView);
        private TextView ConvictionTextView => FindViewById<TextView>(Resource.Id.DetailsConvictionTextView);
        private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.DetailsSymbolNameTextView);
        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.DetailsUserDateTimeTextView);
        private TextView TargetTitleTextView => FindViewById<TextView>(Resource.Id.DetailsTargetTitleTextView);
        private ImageView ImageView => FindViewById<ImageView>(Resource.Id.DetailsImageView);
        private TextView ResistTitleTextView => FindViewById<TextView>(Resource.Id.ResistTitleTextView);
        private TextView Resist2TitleTextView => FindViewById<TextView>(Resource.Id.Resist2TitleTextView);
        private TextView Resist3TitleTextView => FindViewById<TextView>(Resource.Id.Resist3TitleTextView);
        private TextView SupportTitleTextView => FindViewById<TextView>(Resource.Id.SupportTitleTextView);
        private TextView Support2TitleTextView => FindViewById<TextView>(Resource.Id.Support2TitleTextView);
        private TextView Support3TitleTextView => FindViewById<TextView>(Resource.Id.Support3TitleTextView);
        private TextView ResistValueTextView => FindViewById<TextView>(Resource.Id.ResistValueTextView);
        private TextView Resist2ValueTextView => FindViewById<TextView>(Resource.Id.Resist2ValueTextView);
        private TextView Resist3ValueTextView => FindViewById<TextView>(Resource.Id.Resist3ValueTextView);
        private TextView SupportValueTextView => FindViewById<TextView>(Resource.Id.SupportValueTextView);
        private TextView Support2ValueTextView => FindViewById<TextView>(Resource.Id.Support2ValueTextView);
        private TextView Support3ValueTextView => FindViewById<TextView>(Resource.Id.Support3ValueTextView);
        private Android.Webkit.WebView DetailsWebView => FindViewById<Android.Webkit.WebView>(Resource.Id.DetailsWebView);
        private TextView UpdatedTitleTextView => FindViewById<TextView>(Resource.Id.UpdatedTitleTextView);
        private TextView UpdatedDescriptionTextView => FindViewById<TextView>(Resource.Id.DetailsUpdatedDescriptionTextView);
        private TextView SourceTextView => FindViewById<TextView>(Resource.Id.SourceTextView);
        private TextView BbspTextView => FindViewById<TextView>(Resource.Id.BbspTextView);
        private LinearLayout UpdatedViewsContainer => FindViewById< LinearLayout>(Resource.Id.DetailsUpdatedViewsContainer);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IBbspNeutralTargetDetailsScreenViewModel>, IBbspNeutralTargetDetailsScreenViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // UpdatedTextView and UpdatedViewsContainer are both bound to WasUpdated, so the
            // updated badge and the update description block are shown or hidden together. The
            // HTML description goes into DetailsWebView, whose page completion drives the reveal
            // in OnPageFinished.
            bindingSet
                .BindText(ChartTypeTextView,
                    vm => vm.HeaderViewModel.ChartType)
                .BindText(ConvictionTextView,
                    vm => vm.CommonDetailsViewModel.Conviction)
                .BindVisibility(UpdatedTextView,
                    viewModel => viewModel.CommonDetailsViewModel.WasUpdated)
                .BindText(SymbolNameTextView,
                    viewModel => viewModel.HeaderViewModel.SymbolTitle)
                .BindText(UserDateTimeTextView,
                    viewModel => viewModel.HeaderViewModel.DateTimeString)
                .BindText(TargetTitleTextView,
                    viewModel => viewModel.CommonDetailsViewModel.TargetTitle)
                .BindImageFromByteArray(ImageView,
                    viewModel => viewModel.CommonDetailsViewModel.ImageData)
                .BindText(ResistValueTextView,
                    viewModel => viewModel.PricesViewModel.ResistPrice)
                .BindText(Resist2ValueTextView,
                    viewModel => viewModel.PricesViewModel.Resist2Price)
                .BindText(Resist3ValueTextView,
                    viewModel => viewModel.PricesViewModel.Resist3Price)
                .BindText(SupportValueTextView,
                    viewModel => viewModel.PricesViewModel.SupportPrice)
                .BindText(Support2ValueTextView,
                    viewModel => viewModel.PricesViewModel.Support2Price)
                .BindText(Support3ValueTextView,
                    viewModel => viewModel.PricesViewModel.Support3Price)
                .BindTextWithLinks(UpdatedDescriptionTextView,
                    viewModel => viewModel.CommonDetailsViewModel.DescriptionUpdate)
                .BindVisibility(UpdatedViewsContainer,
                    viewModel => viewModel.CommonDetailsViewModel.WasUpdated)
                .BindHtmlContent(DetailsWebView,
                    viewModel => viewModel.CommonDetailsViewModel.Description);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            // A new client is created each time the layout is created, so a recreated layout never
            // reuses a client from an earlier one.
            _webViewClient = new CommonWebViewClient();
            _webViewClient.PageFinished += OnPageFinished;
            // The handler is subscribed before the client is attached, so a page completion
            // reported through this client already reaches OnPageFinished.
            DetailsWebView.SetWebViewClient(_webViewClient);
        }

        protected override void OnLayoutDestroy()
        {
            // The handler is detached before the base teardown, so the client no longer calls into
            // this fragment's views after the layout is gone.
            _webViewClient.PageFinished -= OnPageFinished;
            base.OnLayoutDestroy();
        }

        private void OnPageFinished()
        {
            // The progress bar and the main container swap visibility here, so the content stays
            // hidden until the web view reports its page as finished.
            ProgressBar.Visibility = ViewStates.Gone;
            MainContainer.Visibility = ViewStates.Visible;
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            UpdatedTextView.Text = MobileStrings.BbspTarget_Updated;
            UpdatedTitleTextView.Text = MobileStrings.BbspTarget_Updated;
            // The six level titles and the BBSP label are set from fixed literals, while the
            // updated and source texts come from MobileStrings. One string serves both the Updated
            // badge and the Updated title.
            ResistTitleTextView.Text = "Resist";
            Resist2TitleTextView.Text = "Resist2";
            Resist3TitleTextView.Text = "Resist3";
            SupportTitleTextView.Text = "Support";
            Support2TitleTextView.Text = "Support2";
            Support3TitleTextView.Text = "Support3";
            SourceTextView.Text = MobileStrings.BbspTarget_Source;
            BbspTextView.Text = "BBSP";
        }
    }
}

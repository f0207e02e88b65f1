/*
 * Fills one recycler row for a copy-trading strategy in the blotter, whose details sit in a view
 * stub. OnUpdatePreview writes the title and time directly, while CreateBindings attaches the
 * icon, texts, fee figures, ROI value and colour, and the ROI chart to the item's view model.
 * Localize sets the fixed captions beside those values. Every view is found by id each time its
 * property is read.
 */
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.Droid.miriNex.Converters;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
    public class CopyStrategyItemViewHolder : RecyclerViewHolderWithViewStub<ICopyStrategyItemViewModel>
    {
        /// <summary>
        /// Names the view stub holding the strategy details for the base class.
        /// </summary>
        protected override int ViewStubResourceId { get; } = Resource.Id.CopyDetailsViewStub;

        public CopyStrategyItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        /// <summary>
        /// Sets title and time directly from the view model's current values; the bindings for the
        /// same two views keep them updated afterwards.
        /// </summary>
        protected override void OnUpdatePreview(ICopyStrategyItemViewModel viewModel)
        {
            TitleTextView.Text = viewModel.Title;
            TimeTextView.Text = viewModel.TimeViewModel.Value;
        }

        protected override void Localize()
        {
            // The base captions are set first, then this row's own labels.
            base.Localize();

            // The ROI caption is a fixed literal rather than a localized string.
            RoiTextView.Text = "ROI";
            AccountTextView.Text = MobileStrings.Account;
            MinimalInvestmentTextView.Text = MobileStrings.MinInvestment;
            PerformanceFeeTextView.Text = MobileStrings.PerformanceFee;
            ManagementFeeTextView.Text = MobileStrings.ManagementFee;
            VolumeFeeTextView.Text = MobileStrings.VolumeFeeShort;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyStrategyItemViewModel>, ICopyStrategyItemViewModel> bindingSet)
        {
            // Base bindings come first; those below add this row's own views.
            base.CreateBindings(bindingSet);

            // The icon background follows the environment, giving the virtual copy icon for Demo
            // and the standard one for Live.
            bindingSet
                .BindBackgroundResourceId(IconView, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance);

            bindingSet
                .BindText(TitleTextView, vm => vm.Title);

            bindingSet
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value);

            bindingSet
                .BindText(ShowDetailsButton, vm => vm.ShowDetailsText);

            // The details command drives both the click handler and whether the button is enabled.
            bindingSet
                .BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);

            bindingSet
                .BindText(AccountValueView, vm => vm.ContentViewModel.Account);

            bindingSet
                .BindText(MinimalInvestmentValueTextView, vm => vm.ContentViewModel.MinInvestment);

            // The same all-time rate drives the text here and the text colour on the next binding.
            bindingSet
                .BindText(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance);

            bindingSet
                .BindTextColorResourceId(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, EquityToColorConverter.Instance);

            // Passed to DecimalToStringConverter as the format; as a .NET format, 0.00% multiplies
            // by 100 and keeps two decimals, so 0.025 shows as 2.50%.
            bindingSet
                .BindText(PerformanceFeeValueTextView, vm => vm.ContentViewModel.PerformanceFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}");

            bindingSet
                .BindText(ManagementFeeValueTextView, vm => vm.ContentViewModel.ManagementFeeInPercent, DecimalToStringConverter.Instance, "{0:0.00%}");

            // Volume fee is bound as given, with no converter or format.
            bindingSet
                .BindText(VolumeFeeValueTextView, vm => vm.ContentViewModel.VolumeFee);

            // The chart gets the ROI series here and, below, a live flag that is true only for
            // Live accounts.
            bindingSet
                .BindProperty(BlotterRoiChartCanvasView, vi => vi.Rois, vm => vm.ContentViewModel.Rois);

            bindingSet
                .BindProperty(BlotterRoiChartCanvasView, vi => vi.IsLive, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance);
        }

        /// <summary>
        /// Each view property calls FindViewById on every read, so repeated use during binding
        /// setup repeats the lookup.
        /// </summary>
        private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyImageView);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CopyTitleTextView);
        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.CopyTimeView);
        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.CopyShowDetailsButton);


        private TextView RoiTextView => FindTextViewById(Resource.Id.CopyRoiTextView);
        private TextView RoiValueTextView => FindTextViewById(Resource.Id.CopyRoiValueTextView);
        private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.CopyBlotterRoiChartCanvasView);

        private TextView AccountTextView => FindTextViewById(Resource.Id.CopyAccountTextView);
        private TextView AccountValueView => FindTextViewById(Resource.Id.CopyAccountValueTextView);

        private TextView MinimalInvestmentTextView => FindTextViewById(Resource.Id.CopyMinimalInvestmentTextView);
        private TextView MinimalInvestmentValueTextView => FindTextViewById(Resource.Id.CopyMinimalInvestmentValueTextView);

        private TextView PerformanceFeeTextView => FindTextViewById(Resource.Id.CopyPerformanceFeeTextView);
        private TextView PerformanceFeeValueTextView => FindTextViewById(Resource.Id.CopyPerformanceFeeValueTextView);

        private TextView ManagementFeeTextView => FindTextViewById(Resource.Id.CopyManagementFeeTextView);
        private TextView ManagementFeeValueTextView => FindTextViewById(Resource.Id.CopyManagementFeeValueTextView);

        private TextView VolumeFeeTextView => FindTextViewById(Resource.Id.CopyVolumeFeeTextView);
        private TextView VolumeFeeValueTextView => FindTextViewById(Resource.Id.CopyVolumeFeeValueTextView);


        /// <summary>
        /// Shorthand for the TextView lookups above.
        /// </summary>
        private TextView FindTextViewById(int id)
        {
            return FindViewById<TextView>(id);
        }
    }
}

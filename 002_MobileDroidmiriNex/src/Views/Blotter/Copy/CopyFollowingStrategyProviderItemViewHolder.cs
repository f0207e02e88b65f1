/*
 * Shows one copy-trading follow entry in a recycler list: a strategy's title, time, all-time ROI
 * with a chart, strategy name, account, current investment and a details button. The base holder
 * inflates a view stub from the layout below, then calls Localize for the fixed captions and
 * CreateBindings to link the remaining views to an ICopyFollowingViewModel. OnUpdatePreview fills
 * only the title and time, setting them directly rather than through bindings. Every view property
 * looks its view up again on each access; nothing is cached.
 */
using Android.Views;
using Android.Widget;

using Common.Domain.Account;
using Common.Domain.Copy.Roi;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.ViewModels.Apps.Blotter.Items.Copy;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Blotter.Copy
{
	public class CopyFollowingStrategyProviderItemViewHolder : RecyclerViewHolderWithViewStub<ICopyFollowingViewModel>
	{
		protected override int ViewStubResourceId => Resource.Layout.blotter_item_copy_stub;

		public CopyFollowingStrategyProviderItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}

		protected override void OnUpdatePreview(ICopyFollowingViewModel viewModel)
		{
			TitleTextView.Text = viewModel.Title;
			TimeTextView.Text = viewModel.TimeViewModel.Value;
		}

		protected override void Localize()
		{
			// The base captions are set first, and then the captions on this item's own rows.
			base.Localize();

			RoiTextView.Text = "ROI";
			StrategyNameTextView.Text = MobileStrings.StrategyName;
			CopyTradingAccountTextView.Text = MobileStrings.CopyTradingAccount;
			CurrentInvestmentTextView.Text = MobileStrings.CurrentInvestment;
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<RecyclerViewHolderWithViewStub<ICopyFollowingViewModel>, ICopyFollowingViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindBackgroundResourceId(IconView, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToCopyImageIdConverter.Instance);
			bindingSet.BindText(TitleTextView, vm => vm.Title);
			bindingSet.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
			// The ROI rate drives two bindings: a converter turns it into the shown string, and a
			// second converter picks the text colour from the same value.
			bindingSet.BindText(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, RoiValueInRateToFormattedStringConverter.Instance);
			bindingSet.BindTextColorResourceId(RoiValueTextView, vm => vm.ContentViewModel.AllTimeTwroiRate, EquityToColorConverter.Instance);
			bindingSet.BindProperty(BlotterRoiChartCanvasView, (RoiChartCanvasView v) => v.Rois, vm => vm.ContentViewModel.Rois);
			// The chart gets a live flag derived from the environment type, not the type itself.
			bindingSet.BindProperty(BlotterRoiChartCanvasView, (RoiChartCanvasView v) => v.IsLive, vm => vm.ContentViewModel.EnvironmentType, EnvironmentTypeToIsLiveConverter.Instance);

			// EnvironmentType.Live picks the live button image; any other environment value falls
			// back to the demo image.
			bindingSet
				.BindDrawableId(StartFollowingImageView, vm => vm.ContentViewModel.EnvironmentType, environmentType => environmentType == EnvironmentType.Live ? Resource.Drawable.copy_start_follow_live_button : Resource.Drawable.copy_start_follow_demo_button);
			// The chart container and the start-following image are bound to the same flag in
			// opposite senses, so when IsChartVisible is true the chart shows and the image hides,
			// and when it is false the reverse holds.
			bindingSet
				.BindVisibility(ChartContainerView, vm => vm.IsChartVisible)
				.BindInvertedVisibility(
					StartFollowingImageView,
					vm => vm.IsChartVisible);

			bindingSet.BindText(StrategyNameValueTextView, vm => vm.ContentViewModel.StrategyProviderName);
			bindingSet.BindText(CopyTradingAccountValueTextView, vm => vm.ContentViewModel.CopyTradingAccount);
			bindingSet.BindText(CurrentInvestmentValueTextView, vm => vm.ContentViewModel.CurrentInvestment);
			bindingSet.BindText(ShowDetailsButton, vm => vm.ShowDetailsText);
			// One command drives both the button's click and its enabled state.
			bindingSet.BindClickAndEnability(ShowDetailsButton, vm => vm.ShowDetailsCommand);
		}

		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// Asks the ROI value text to lay itself out again once the item is attached; the null
			// check skips this when the lookup finds no view.
			RoiValueTextView?.RequestLayout();
		}

		private ImageView IconView => FindViewById<ImageView>(Resource.Id.CopyIconImageView);
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.CopyTitleTextView);
		private TextView TimeTextView => FindViewById<TextView>(Resource.Id.CopyDateTimeTextView);

		private TextView RoiTextView => FindTextViewById(Resource.Id.CopyStrategyProviderRoiTextView);
		private TextView RoiValueTextView => FindTextViewById(Resource.Id.CopyStrategyProviderRoiValueTextView);
		private RoiChartCanvasView BlotterRoiChartCanvasView => FindViewById<RoiChartCanvasView>(Resource.Id.CopyStrategyProviderRoiChartCanvasView);

		private TextView StrategyNameTextView => FindTextViewById(Resource.Id.StrategyNameTextView);
		private TextView StrategyNameValueTextView => FindTextViewById(Resource.Id.StrategyNameValueTextView);
		private TextView CopyTradingAccountTextView => FindTextViewById(Resource.Id.CopyTradingAccountTextView);
		private TextView CopyTradingAccountValueTextView => FindTextViewById(Resource.Id.CopyTradingAccountValueTextView);
		private TextView CurrentInvestmentTextView => FindTextViewById(Resource.Id.CurrentInvestmentTextView);
		private TextView CurrentInvestmentValueTextView => FindTextViewById(Resource.Id.CurrentInvestmentValueTextView);
		private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.ShowDetailsButton);
		private View ChartContainerView => FindViewById<View>(Resource.Id.ChartContainerView);
		private ImageView StartFollowingImageView => FindViewById<ImageView>(Resource.Id.StartFollowingButton);

		/// <summary>
		/// Lets the text rows look up their views by id without repeating the TextView type
		/// argument.
		/// </summary>
		private TextView FindTextViewById(int id)
		{
			return FindViewById<TextView>(id);
		}
	}
}

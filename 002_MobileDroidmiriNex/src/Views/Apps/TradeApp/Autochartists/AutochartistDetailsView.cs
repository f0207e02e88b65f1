using System.Threading;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Autochartists
{
	/// <summary>
	/// The generic argument fixes the view model type for both CreateBindings and the binding set
	/// it receives.
	/// </summary>
	public class AutochartistDetailsView : BaseFullScreenFragment<IAutochartistDetailsViewModel>
	{
		/// <summary>
		/// Every id looked up by the accessors at the bottom of the class is expected to exist in
		/// this layout.
		/// </summary>
		protected override int LayoutId => Resource.Layout.view_autochartist_details;
		
		/// <summary>
		/// Marked as used because only the BindProperty call in CreateBindings touches this
		/// property, and that happens through an expression rather than a direct reference.
		/// </summary>
		[UsedImplicitly]
		public bool ShowCopyright
		{
			// The getter has no backing field and reads the live visibility, so both Invisible and
			// Gone count as false.
			get => CopyrightTextView.Visibility == ViewStates.Visible;
			set
			{
				// Gone rather than Invisible, so the hidden text takes no space and the scroll
				// range shrinks with it.
				CopyrightTextView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
				// Hiding the text ends here. Only the transition to visible triggers a scroll.
				if (!value)
					return;
				
				// The scroll is queued on the UI dispatcher at low priority instead of running
				// inline. This gives the layout pass caused by the visibility change a chance to
				// place the text before its Top is read. For example, a Top of 1200 scrolls the
				// page so the text sits at the top edge. The request is not tied to any
				// cancellation token.
				Core.Framework.Extension.Application.Resolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(
					() => NestedScrollView.ScrollTo(0, CopyrightTextView.Top),
					DispatcherPriority.Low,
					CancellationToken.None);
			}
		}

		/// <summary>
		/// Wires the view model to the widgets. Most source paths go through AutochartistViewModel,
		/// so they only produce values once that object is set.
		/// </summary>
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IAutochartistDetailsViewModel>, IAutochartistDetailsViewModel> bindingSet)
		{
			// The base bindings are registered before this fragment's own bindings.
			base.CreateBindings(view, bindingSet);

			bindingSet
				.BindImageFromByteArray(ImageView, vm => vm.AutochartistViewModel.ImageViewModel.Image)
				.BindText(IdentifiedTimeTextView, vm => vm.AutochartistViewModel.IdentifiedTimeString)
				.BindText(PatternTextView, vm => vm.AutochartistViewModel.PatternString)
				.BindText(DirectionTextView, vm => vm.AutochartistViewModel.DirectionString)
				.BindText(TrendChangeTextView, vm => vm.AutochartistViewModel.TrendChangeString)
				.BindText(IntervalTextView, vm => vm.AutochartistViewModel.TimeFrame, TimeFrameToStringConverter.Instance)
				.BindText(LengthTextView, vm => vm.AutochartistViewModel.LengthString)
				.BindText(ForecastPriceTextView, vm => vm.AutochartistViewModel.PredictionPriceFromString)
				.BindText(ResistanceLevelTextView, vm => vm.AutochartistViewModel.ResistanceLevelString)
				.BindText(Target3TextView, vm => vm.AutochartistViewModel.Target3String)
				.BindText(Target5TextView, vm => vm.AutochartistViewModel.Target5String)
				.BindText(Target6TextView, vm => vm.AutochartistViewModel.Target6String)
				.BindText(Target7TextView, vm => vm.AutochartistViewModel.Target7String)
				.BindText(Target10TextView, vm => vm.AutochartistViewModel.Target10String)
				.BindText(Target12TextView, vm => vm.AutochartistViewModel.Target12String)
				.BindText(Target16TextView, vm => vm.AutochartistViewModel.Target16String)
				.BindVisibility(DirectionImageView, vm => vm.AutochartistViewModel.Direction, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(KeyLevelGroup, vm => vm.AutochartistViewModel.IsKeyLevelAutochartist)
				.BindVisibility(FibonacciGroup, vm => vm.AutochartistViewModel.IsFibonacciAutochartist)
				.BindVisibility(InitialTrendCanvasView, vm => vm.AutochartistViewModel.InitialTrend, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(VolumeCanvasView, vm => vm.AutochartistViewModel.VolumeIncrease, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(UniformityCanvasView, vm => vm.AutochartistViewModel.Uniformity, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(BreakoutCanvasView, vm => vm.AutochartistViewModel.Breakout, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(QualityCanvasView, vm => vm.AutochartistViewModel.Quality, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(ClarityCanvasView, vm => vm.AutochartistViewModel.Clarity, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(TimeSymmetryCanvasView, vm => vm.AutochartistViewModel.TimeSymmetry, NullToGoneNotNullToVisibleConverter.Instance)
				.BindVisibility(PriceSymmetryCanvasView, vm => vm.AutochartistViewModel.PriceSymmetry, NullToGoneNotNullToVisibleConverter.Instance)
				.BindProperty(this, v => v.ShowCopyright, vm => vm.ShowCopyright)
				.BindVisibility(InitialTrendNaTextView, vm => vm.AutochartistViewModel.InitialTrend, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(VolumeNaTextView, vm => vm.AutochartistViewModel.VolumeIncrease, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(UniformityNaTextView, vm => vm.AutochartistViewModel.Uniformity, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(BreakoutNaTextView, vm => vm.AutochartistViewModel.Breakout, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(QualityNaTextView, vm => vm.AutochartistViewModel.Quality, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(ClarityNaTextView, vm => vm.AutochartistViewModel.Clarity, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(TimeSymmetryNaTextView, vm => vm.AutochartistViewModel.TimeSymmetry, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(PriceSymmetryNaTextView, vm => vm.AutochartistViewModel.PriceSymmetry, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(SmallProgressBar, vm => vm.AutochartistViewModel, NullToVisibleNotNullToGoneConverter.Instance)
				.BindVisibility(NestedScrollView, vm => vm.AutochartistViewModel, NullToGoneNotNullToVisibleConverter.Instance)
				.BindDrawableId(DirectionImageView, vm => vm.AutochartistViewModel.Direction, DirectionToImageConverter.Instance)
				.BindProgressBarValue(InitialTrendCanvasView, vm => vm.AutochartistViewModel.InitialTrend)
				.BindProgressBarValue(VolumeCanvasView, vm => vm.AutochartistViewModel.VolumeIncrease)
				.BindProgressBarValue(UniformityCanvasView, vm => vm.AutochartistViewModel.Uniformity)
				.BindProgressBarValue(BreakoutCanvasView, vm => vm.AutochartistViewModel.Breakout)
				.BindProgressBarValue(QualityCanvasView, vm => vm.AutochartistViewModel.Quality)
				.BindProgressBarValue(ClarityCanvasView, vm => vm.AutochartistViewModel.Clarity)
				.BindProgressBarValue(TimeSymmetryCanvasView, vm => vm.AutochartistViewModel.TimeSymmetry)
				.BindProgressBarValue(PriceSymmetryCanvasView, vm => vm.AutochartistViewModel.PriceSymmetry)
				.BindText(SymbolNameTextView, vm => vm.SymbolName)
				.BindDataContext(AutochartistTradeView, vm => vm.TradeViewModel)
				.BindClickAndEnability(ShowCopyrightImageButton, vm => vm.ShowCopyrightCommand);
		}

		/// <summary>
		/// Fills the labels that do not depend on view model data, using the current localized
		/// strings. The bound values are handled in CreateBindings.
		/// </summary>
		protected override void Localize(View view)
		{
			// The base localization runs first, then this fragment's own labels.
			base.Localize(view);

			// Each title label pairs with the value label of the same prefix that is bound in
			// CreateBindings.
			IntervalTitleTextView.Text = LocalizedStrings.MobileStrings.Interval;
			IdentifiedTimeTitleTextView.Text = LocalizedStrings.MobileStrings.IdentifiedTime;
			PatternTitleTextView.Text = LocalizedStrings.MobileStrings.Pattern;
			DirectionTitleTextView.Text = LocalizedStrings.MobileStrings.Direction;
			TrendChangeTitleTextView.Text = LocalizedStrings.MobileStrings.TrendChange;

			// These titles belong to the score rows whose canvas or N/A label is chosen by
			// null-ness, except Length, which is a plain bound text.
			InitialTrendTitleTextView.Text = LocalizedStrings.MobileStrings.InitialTrend;
			LengthTitleTextView.Text = LocalizedStrings.MobileStrings.Length;
			VolumeTitleTextView.Text = LocalizedStrings.MobileStrings.Volume;
			UniformityTitleTextView.Text = LocalizedStrings.MobileStrings.Uniformity;
			BreakoutTitleTextView.Text = LocalizedStrings.MobileStrings.Breakout;
			QualityTitleTextView.Text = LocalizedStrings.MobileStrings.Quality;
			ClarityTitleTextView.Text = LocalizedStrings.MobileStrings.Clarity;

			// Titles for the rows inside KeyLevelGroup, which are shown only when
			// IsKeyLevelAutochartist is true.
			ForecastPriceTitleTextView.Text = LocalizedStrings.MobileStrings.ForecastPrice;
			ResistanceLevelTitleTextView.Text = LocalizedStrings.MobileStrings.ResistanceLevel;

			// The symmetry titles belong to score rows, and the target titles below belong to the
			// rows shown with FibonacciGroup.
			TimeSymmetryTitleTextView.Text = LocalizedStrings.MobileStrings.TimeSymmetry;
			PriceSymmetryTitleTextView.Text = LocalizedStrings.MobileStrings.PriceSymmetry;
			// Each target title fills the Target_0 template with a literal ratio string. Because
			// the string is literal, the digits and decimal point stay the same in every culture.
			// Target3 gets "0.382", which labels the value bound from Target3String.
			Target3TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "0.382");
			Target5TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "0.500");
			Target6TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "0.618");
			Target7TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "0.786");
			Target10TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "1.000");
			Target12TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "1.272");
			Target16TitleTextView.Text = string.Format(LocalizedStrings.MobileStrings.Target_0, "1.618");

			// These N/A labels are visible only while their score is null.
			InitialTrendNaTextView.Text = LocalizedStrings.MobileStrings.NA;
			// Volume, time symmetry and price symmetry append a digit straight after the N/A text,
			// with no separator.
			VolumeNaTextView.Text = LocalizedStrings.MobileStrings.NA + "1";
			UniformityNaTextView.Text = LocalizedStrings.MobileStrings.NA;
			BreakoutNaTextView.Text = LocalizedStrings.MobileStrings.NA;
			QualityNaTextView.Text = LocalizedStrings.MobileStrings.NA;
			ClarityNaTextView.Text = LocalizedStrings.MobileStrings.NA;
			TimeSymmetryNaTextView.Text = LocalizedStrings.MobileStrings.NA + "2";
			PriceSymmetryNaTextView.Text = LocalizedStrings.MobileStrings.NA + "3";

			SourceTextView.Text = LocalizedStrings.MobileStrings.SourceAutochartist;
			CopyrightTextView.Text = LocalizedStrings.MobileStrings.AutochartistDetailsCopyright;
		}

		private ImageView ImageView => FindViewById<ImageView>(Resource.Id.ImageView);
		
		private TextView IntervalTitleTextView => FindViewById<TextView>(Resource.Id.IntervalTitleTextView);
		private TextView IntervalTextView => FindViewById<TextView>(Resource.Id.IntervalTextView);
		private TextView IdentifiedTimeTitleTextView => FindViewById<TextView>(Resource.Id.IdentifiedTimeTitleTextView);
		private TextView IdentifiedTimeTextView => FindViewById<TextView>(Resource.Id.IdentifiedTimeTextView);
		private TextView PatternTitleTextView => FindViewById<TextView>(Resource.Id.PatternTitleTextView);
		private TextView PatternTextView => FindViewById<TextView>(Resource.Id.PatternTextView);
		private TextView DirectionTitleTextView => FindViewById<TextView>(Resource.Id.DirectionTitleTextView);
		private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.DirectionTextView);
		private ImageView DirectionImageView => FindViewById<ImageView>(Resource.Id.DirectionImageView);
		private TextView TrendChangeTitleTextView => FindViewById<TextView>(Resource.Id.TrendChangeTitleTextView);
		private TextView TrendChangeTextView => FindViewById<TextView>(Resource.Id.TrendChangeTextView);
		private TextView InitialTrendTitleTextView => FindViewById<TextView>(Resource.Id.InitialTrendTitleTextView);
		private TextView InitialTrendNaTextView => FindViewById<TextView>(Resource.Id.InitialTrendNaTextView);
		/// <summary>
		/// ProgressBarCanvasView is the target of BindProgressBarValue, and each one pairs with the
		/// N/A label above it.
		/// </summary>
		private ProgressBarCanvasView InitialTrendCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.InitialTrendCanvasView);
		private TextView LengthTitleTextView => FindViewById<TextView>(Resource.Id.LengthTitleTextView);
		private TextView LengthTextView => FindViewById<TextView>(Resource.Id.LengthTextView);
		private TextView VolumeTitleTextView => FindViewById<TextView>(Resource.Id.VolumeTitleTextView);
		private TextView VolumeNaTextView => FindViewById<TextView>(Resource.Id.VolumeNaTextView);
		private ProgressBarCanvasView VolumeCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.VolumeCanvasView);
		private TextView UniformityTitleTextView => FindViewById<TextView>(Resource.Id.UniformityTitleTextView);
		private TextView UniformityNaTextView => FindViewById<TextView>(Resource.Id.UniformityNaTextView);
		private ProgressBarCanvasView UniformityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.UniformityCanvasView);
		private TextView BreakoutTitleTextView => FindViewById<TextView>(Resource.Id.BreakoutTitleTextView);
		private TextView BreakoutNaTextView => FindViewById<TextView>(Resource.Id.BreakoutNaTextView);
		private ProgressBarCanvasView BreakoutCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.BreakoutCanvasView);
		private TextView QualityTitleTextView => FindViewById<TextView>(Resource.Id.QualityTitleTextView);
		private TextView QualityNaTextView => FindViewById<TextView>(Resource.Id.QualityNaTextView);
		private ProgressBarCanvasView QualityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.QualityCanvasView);
		private TextView ClarityTitleTextView => FindViewById<TextView>(Resource.Id.ClarityTitleTextView);
		private TextView ClarityNaTextView => FindViewById<TextView>(Resource.Id.ClarityNaTextView);
		private ProgressBarCanvasView ClarityCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.ClarityCanvasView);
		private TextView ForecastPriceTitleTextView => FindViewById<TextView>(Resource.Id.ForecastPriceTitleTextView);
		private TextView ForecastPriceTextView => FindViewById<TextView>(Resource.Id.ForecastPriceTextView);
		private TextView ResistanceLevelTitleTextView => FindViewById<TextView>(Resource.Id.ResistanceLevelTitleTextView);
		private TextView ResistanceLevelTextView => FindViewById<TextView>(Resource.Id.ResistanceLevelTextView);
		/// <summary>
		/// A ConstraintLayout Group applies its visibility to all the views it references, so one
		/// binding shows or hides the whole key-level block.
		/// </summary>
		private AndroidX.ConstraintLayout.Widget.Group KeyLevelGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.KeyLevelGroup);
		private TextView TimeSymmetryTitleTextView => FindViewById<TextView>(Resource.Id.TimeSymmetryTitleTextView);
		private TextView TimeSymmetryNaTextView => FindViewById<TextView>(Resource.Id.TimeSymmetryNaTextView);
		private ProgressBarCanvasView TimeSymmetryCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.TimeSymmetryCanvasView);
		private TextView PriceSymmetryTitleTextView => FindViewById<TextView>(Resource.Id.PriceSymmetryTitleTextView);
		private TextView PriceSymmetryNaTextView => FindViewById<TextView>(Resource.Id.PriceSymmetryNaTextView);
		private ProgressBarCanvasView PriceSymmetryCanvasView => FindViewById<ProgressBarCanvasView>(Resource.Id.PriceSymmetryCanvasView);
		private TextView Target3TitleTextView => FindViewById<TextView>(Resource.Id.Target3TitleTextView);
		private TextView Target3TextView => FindViewById<TextView>(Resource.Id.Target3TextView);
		private TextView Target5TitleTextView => FindViewById<TextView>(Resource.Id.Target5TitleTextView);
		private TextView Target5TextView => FindViewById<TextView>(Resource.Id.Target5TextView);
		private TextView Target6TitleTextView => FindViewById<TextView>(Resource.Id.Target6TitleTextView);
		private TextView Target6TextView => FindViewById<TextView>(Resource.Id.Target6TextView);
		private TextView Target7TitleTextView => FindViewById<TextView>(Resource.Id.Target7TitleTextView);
		private TextView Target7TextView => FindViewById<TextView>(Resource.Id.Target7TextView);
		private TextView Target10TitleTextView => FindViewById<TextView>(Resource.Id.Target10TitleTextView);
		private TextView Target10TextView => FindViewById<TextView>(Resource.Id.Target10TextView);
		private TextView Target12TitleTextView => FindViewById<TextView>(Resource.Id.Target12TitleTextView);
		private TextView Target12TextView => FindViewById<TextView>(Resource.Id.Target12TextView);
		private TextView Target16TitleTextView => FindViewById<TextView>(Resource.Id.Target16TitleTextView);
		private TextView Target16TextView => FindViewById<TextView>(Resource.Id.Target16TextView);
		/// <summary>
		/// The same Group mechanism controls all the target rows together through
		/// IsFibonacciAutochartist.
		/// </summary>
		private AndroidX.ConstraintLayout.Widget.Group FibonacciGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.FibonacciGroup);
		private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);
		/// <summary>
		/// This view is given TradeViewModel as its data context, so its own bindings resolve
		/// against that object rather than this fragment's view model.
		/// </summary>
		private Blotter.AutochartistTradeView AutochartistTradeView => FindViewById<Blotter.AutochartistTradeView>(Resource.Id.AutochartistTradeView);
		private TextView SourceTextView => FindViewById<TextView>(Resource.Id.SourceTextView);
		/// <summary>
		/// Bound to ShowCopyrightCommand for both click and enabled state.
		/// </summary>
		private ImageButton ShowCopyrightImageButton => FindViewById<ImageButton>(Resource.Id.ShowCopyrightImageButton);
		/// <summary>
		/// Its visibility is controlled only by the ShowCopyright setter, and its Top is the scroll
		/// target.
		/// </summary>
		private TextView CopyrightTextView => FindViewById<TextView>(Resource.Id.CopyrightTextView);
		/// <summary>
		/// Visible while AutochartistViewModel is null, which is the opposite of the scroll view
		/// below.
		/// </summary>
		private Main.SmallProgressBar SmallProgressBar => FindViewById<Main.SmallProgressBar>(Resource.Id.SmallProgressBar);
		/// <summary>
		/// Hosts all the detail rows and is the view that ShowCopyright scrolls.
		/// </summary>
		private NestedScrollView NestedScrollView => FindViewById<NestedScrollView>(Resource.Id.NestedScrollView);
	}
}

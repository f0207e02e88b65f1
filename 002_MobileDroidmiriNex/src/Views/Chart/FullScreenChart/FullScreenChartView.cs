/*
 * Full-screen chart fragment for the phone chart view model. CreateView builds the root from the
 * layout and, in the dark theme only, paints its background black. Prebind always asks for full
 * binding. CreateBindings wires the connection-status strip, the separator and the back button to
 * the view model and its chart colors. It then hands the chart, the tools panel and the chart
 * sheet their own sub-view-models as data contexts. The theme provider is resolved on first use
 * and then reused.
 */
using System.Linq.Expressions;
using Android.OS;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;
using Color = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
	public sealed class FullScreenChartView : BaseFullScreenFragment<IPhoneFullScreenChartViewModel>
	{
		protected override int LayoutId => Resource.Layout.full_screen_chart_layout;

		/// <summary>
		/// Visible is the starting value; the setter lets it be changed later.
		/// </summary>
		public override InflatePriority InflatePriority { get; set; } = InflatePriority.Visible;

		private IApplicationThemeForUIThreadProvider _themeProvider;

		/// <summary>
		/// Resolves the provider on the first read, stores it in the field and returns the stored
		/// instance after that.
		/// </summary>
		private IApplicationThemeForUIThreadProvider ThemeProvider =>
			_themeProvider ?? (_themeProvider = Resolver.Instance.Resolve<IApplicationThemeForUIThreadProvider>());

		protected override View CreateView(LayoutInflater inflater)
		{
			var rootView = base.CreateView(inflater);
			// Runs after base.CreateView so the background goes on the inflated root.
			TrySetBackgroundColorFromChartSettings(rootView);

			return rootView;
		}

		private void TrySetBackgroundColorFromChartSettings(View view)
		{
			// Only Theme.Dark changes the background; other themes keep whatever the layout sets.
			if(ThemeProvider.Theme == Theme.Dark)
			{
				view.SetBackgroundColor(Android.Resource.Color.Black.ColorFromResourceId());
			}
		}
		
		/// <summary>
		/// Returns Full for any view model passed in.
		/// </summary>
		public override BindMode Prebind(IPhoneFullScreenChartViewModel viewModel)
		{
			return BindMode.Full;
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IPhoneFullScreenChartViewModel>, IPhoneFullScreenChartViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The status value drives both the strip's text and its visibility through converters.
			// The text color and the strip background come from the chart color configuration.
			bindingSet
				.BindText(ConnectionStateTextView, vm => vm.ConnectionStatusViewModel.Value, ConnectionStatusToMessageConverter.Instance)
				.BindTextColor(ConnectionStateTextView, vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelTextColor, PclColorToAndroidColorConverter.Instance)
				.BindVisibility(ConnectionStatusView, vm => vm.ConnectionStatusViewModel.Value, ConnectionStatusToVisibilityConverter.Instance)
				.BindBackgroundToPclColor(
					target: ConnectionStatusView,
					sourceProperty: vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelBackgroundColor);

			// ProgressBar.IndeterminateTintList exists only from Android Lollipop (API 21), so on
			// older versions the spinner is left unbound. Text and background are still bound.
			if(Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
			{
				// Uses the same text color as the status label, converted to a ColorStateList for
				// the spinner.
				bindingSet.BindOneWay(ConnectionStateProgressView,
					(v, value) => v.IndeterminateTintList = PclColorToColorStateListConverter.Convert(value),
					vm => vm.ChartViewModel.ColorsViewModel.Configuration.ConnectionStatusPanelTextColor);
			}

			// The separator's background resource follows the chart theme through its converter.
			bindingSet.BindBackgroundResourceId(Separator, vm => vm.ChartViewModel.ColorsViewModel.Theme, ChartThemeToToolsPanelSeparatorBackgroundConverter.Instance);

			// The back button's click and enabled state follow BackCommand, and its image resource
			// follows the chart theme.
			bindingSet.BindClickAndEnability(BackImageView, vm => vm.BackCommand)
				.BindImageResourceFromId(
					target: BackImageView,
					sourceProperty: vm => vm.ChartViewModel.ColorsViewModel.Theme,
					converter: ChartThemeToBackButtonResourceIdConverter.Instance);

			// The chart, tools panel and sheet views each bind against their own child view model
			// rather than the full-screen one.
			bindingSet.BindDataContext(ChartView, vm => vm.ChartViewModel);
			bindingSet.BindDataContext(ChartToolsPanelView, vm => vm.ChartToolsPanelViewModel);
			bindingSet.BindDataContext(ChartSheetView, vm => vm.ChartSheetViewModel);
		}

		/// <summary>
		/// This and the lookups below run FindViewById on every read; none of them is held in a
		/// field.
		/// </summary>
		private  View Separator => FindViewById<View>(Resource.Id.View_ChartToolsPanelSeparator);

		private ChartView ChartView => FindViewById<ChartView>(Resource.Id.ChartView_FullSceen);

		private LinearLayout ConnectionStatusView => FindViewById<LinearLayout>(Resource.Id.View_ChartConnectionStatus);

		private TextView ConnectionStateTextView =>
			FindViewById<TextView>(Resource.Id.TextView_ChartConnectionStatus);

		private ProgressBar ConnectionStateProgressView =>
			FindViewById<ProgressBar>(Resource.Id.ProgressBar_ChartConnectionStatus);

		private ImageView BackImageView => FindViewById<ImageView>(Resource.Id.ImageView_Back);

		private ChartToolsPanelView ChartToolsPanelView => FindViewById<ChartToolsPanelView>(Resource.Id.ChartToolsPanelView_Main);

		private ChartSheetView ChartSheetView => FindViewById<ChartSheetView>(Resource.Id.ChartSheetView_Main);
	}
}

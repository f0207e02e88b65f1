/*
 * Hosts six chart tool-panel child views and shows one of them at a time, chosen by the view
 * model's selected panel. CreateBindings gives each child its own sub-view-model as data context.
 * It binds SelectedToolsPanel one way, so each new value reaches the property setter, which calls
 * UpdateVisibilityOfChildViewModels to inflate and reveal the matching child. The child views are
 * found by id each time they are read; none of them is held in a field.
 */
using Mobile.ViewModels.Chart.FullScreenChart;
using Android.Content;
using JetBrains.Annotations;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.Droid.miriNex.Extensions;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
	/// <summary>
	/// Registers the class with Android under this Java name, so layout XML can refer to it by that
	/// name.
	/// </summary>
	[Android.Runtime.Register("ctrader.ChartToolsPanelView")]
	public class ChartToolsPanelView : BindableView<ChartToolsPanelView, IChartToolsPanelViewModel>
	{
		public ChartToolsPanelView(Context context) : base(context, null) { }
		/// <summary>
		/// Android uses this constructor when it inflates the view from layout XML with attributes.
		/// </summary>
		public ChartToolsPanelView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

		protected override int LayoutId => Resource.Layout.chart_tools_panel_layout;

		/// <summary>
		/// Starts at the default SelectedToolsPanel value until the binding first pushes a value.
		/// </summary>
		private SelectedToolsPanel _selectedToolsPanel;

		[UsedImplicitly]
		public SelectedToolsPanel SelectedToolsPanel
		{
			get => _selectedToolsPanel;
			set
			{
				// Repeated equal values skip the inflate and visibility pass. Because the field
				// starts at the default value, a first bound value equal to that default also
				// returns here, and the children keep their layout visibility.
				if(_selectedToolsPanel == value)
				{
					return;
				}

				_selectedToolsPanel = value;
				this.UpdateVisibilityOfChildViewModels(value);
			}
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartToolsPanelView, IChartToolsPanelViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// Each child panel gets its own sub-view-model, so its own bindings resolve against
			// that model rather than against this panel's.
			bindingSet.BindDataContext(ChartMainToolsPanelView, vm => vm.ChartMainToolsPanelViewModel)
					  .BindDataContext(ChartPositionToolsPanelView, vm => vm.ChartPositionToolsPanelViewModel)
					  .BindDataContext(ChartOrderToolsPanelView, vm => vm.ChartOrderToolsPanelViewModel)
					  .BindDataContext(ChartCrosshairToolsPanelView, vm => vm.ChartCrosshairToolsPanelViewModel)
					  .BindDataContext(ChartDrawingToolsPanelView, vm => vm.ChartDrawingToolsPanelViewModel)
					  .BindDataContext(ChartPriceAlertsToolsPanelView, vm => vm.ChartPriceAlertsToolsPanelViewModel);

			// Goes through the property setter rather than the field, so the equality guard and
			// the visibility update run on every change.
			bindingSet.BindOneWay(this, (v, value) => v.SelectedToolsPanel = value, vm => vm.SelectedToolsPanel);

			bindingSet.BindBackgroundToPclColor(this, vm => vm.MainThreadChartColorsViewModel.Configuration.ToolsPanelBackground);
		}

		/// <summary>
		/// FindViewById runs on every read and can return null when the child is not in the
		/// hierarchy; the visibility extension checks for this.
		/// </summary>
		public ChartMainToolsPanelView ChartMainToolsPanelView => FindViewById<ChartMainToolsPanelView>(Resource.Id.ChartMainToolsPanelView);
		public ChartOrderToolsPanelView ChartOrderToolsPanelView => FindViewById<ChartOrderToolsPanelView>(Resource.Id.ChartOrderToolsPanelView);
		public ChartPositionToolsPanelView ChartPositionToolsPanelView => FindViewById<ChartPositionToolsPanelView>(Resource.Id.ChartPositionToolsPanelView);
		public ChartCrosshairToolsPanelView ChartCrosshairToolsPanelView => FindViewById<ChartCrosshairToolsPanelView>(Resource.Id.ChartCrosshairToolsPanelView);
		public ChartDrawingToolsPanelView ChartDrawingToolsPanelView => FindViewById<ChartDrawingToolsPanelView>(Resource.Id.ChartDrawingToolsPanelView);
		public ChartPriceAlertsToolsPanelView ChartPriceAlertsToolsPanelView => FindViewById<ChartPriceAlertsToolsPanelView>(Resource.Id.ChartPriceAlertsToolsPanelView);
	}
}

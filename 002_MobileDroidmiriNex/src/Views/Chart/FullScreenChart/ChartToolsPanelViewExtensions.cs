/*
 * Shows the ChartToolsPanelView child that matches the selected panel. It inflates the matching
 * child through GetViewByKind. Then, if all six child views can be found, it sets the matching
 * child visible and the other five to the false state from ToViewState.
 */
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart
{
	public static class ChartToolsPanelViewExtensions
	{
		public static void UpdateVisibilityOfChildViewModels(this ChartToolsPanelView self, SelectedToolsPanel value)
		{
			// This runs before the null check, so the selected child is inflated even when another
			// child lookup returns null. A value with no case in GetViewByKind gives null, and no
			// inflation happens.
			self.GetViewByKind(value)?.InflateOnDemand();

			// If any child is missing, the method returns with every visibility unchanged, because
			// the six assignments below read all six children.
			if(self.ChartMainToolsPanelView == null ||
			   self.ChartOrderToolsPanelView == null ||
			   self.ChartPositionToolsPanelView == null ||
			   self.ChartCrosshairToolsPanelView == null ||
			   self.ChartDrawingToolsPanelView == null ||
			   self.ChartPriceAlertsToolsPanelView == null)
			{
				return;
			}

			// Each child compares its own enum member with the value. For example, with value
			// Order, only the order panel gets the true state and the other five get the false
			// state.
			self.ChartMainToolsPanelView.Visibility = (value == SelectedToolsPanel.Main).ToViewState();

			self.ChartOrderToolsPanelView.Visibility = (value == SelectedToolsPanel.Order).ToViewState();
			self.ChartPositionToolsPanelView.Visibility = (value == SelectedToolsPanel.Position).ToViewState();
			self.ChartCrosshairToolsPanelView.Visibility = (value == SelectedToolsPanel.Crosshair).ToViewState();

			self.ChartDrawingToolsPanelView.Visibility = (value == SelectedToolsPanel.Drawing).ToViewState();
			self.ChartPriceAlertsToolsPanelView.Visibility = (value == SelectedToolsPanel.PriceAlerts).ToViewState();
		}

		/// <summary>
		/// Maps the enum to the matching child as IInflateOnDemand. Values with no case return
		/// null.
		/// </summary>
		private static Mobile.Droid.miriNex.Views.Controls.IInflateOnDemand? GetViewByKind(this ChartToolsPanelView self, SelectedToolsPanel selectedToolsPanel)
		{
			switch(selectedToolsPanel)
			{
				case SelectedToolsPanel.Main:
					return self.ChartMainToolsPanelView;
				case SelectedToolsPanel.Crosshair:
					return self.ChartCrosshairToolsPanelView;
				case SelectedToolsPanel.Position:
					return self.ChartPositionToolsPanelView;
				case SelectedToolsPanel.Order:
					return self.ChartOrderToolsPanelView;
				case SelectedToolsPanel.Drawing:
					return self.ChartDrawingToolsPanelView;
				case SelectedToolsPanel.PriceAlerts:
					return self.ChartPriceAlertsToolsPanelView;
				default:
					return null;
			}
		}
	}
}

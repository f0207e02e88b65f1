/*
 * Vertical list of panel titles that builds one PanelTitleView per title view model; each view
 * keeps its own subscriptions to that view model.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Panels.Title;

namespace Mobile.Droid.miriNex.Views.Chart.Title
{
	[Register("ctrader.PanelTitleListView")]
	public class PanelTitleListView : VerticalItemsControl<IPanelTitleViewModel>
	{
		public PanelTitleListView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override View CreateViewByViewModel(IPanelTitleViewModel viewModel)
		{
			return new PanelTitleView(base.Context, viewModel);
		}
	}
}

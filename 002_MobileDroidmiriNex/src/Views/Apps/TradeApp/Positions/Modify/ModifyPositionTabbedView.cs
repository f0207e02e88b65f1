/*
 * Full-screen tabbed fragment for ModifyPositionTabbedViewModel that adds nothing to its base.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
	public class ModifyPositionTabbedView : BaseFullScreenTabbedFragment<ModifyPositionTabbedViewModel>
	{
	}
}

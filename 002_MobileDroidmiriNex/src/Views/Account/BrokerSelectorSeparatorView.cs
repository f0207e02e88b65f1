/*
 * Draws a separator row between broker groups. It adds no bindings or code, so its look comes
 * entirely from the layout that BrokerItemTemplateSelector chooses for view type 1.
 */
using Mobile.ViewModels.CreateAccount;
using TApp = Android.App.Application;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerSelectorSeparatorView : BaseListItemView<BrokerSelectorSeparatorView, IBrokerSeparatorSelectorViewModel>
    {
		public BrokerSelectorSeparatorView(
			global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			Android.Views.ViewGroup parent,
			int templateId)
			: base(layoutInflaterHolder, dataContext, parent, templateId)
		{ }
	}
}

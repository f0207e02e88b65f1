/*
 * Draws one broker entry: its title, its logo, and a "cTrader Copy" icon and label that appear
 * only when IsCopyEnabled is true. BrokerItemTemplateSelector uses it both for clickable list rows
 * and for the view of the currently selected entry.
 */
using Android.Widget;
using Mobile.ViewModels.CreateAccount;
using TApp = Android.App.Application;
using Mobile.Droid.miriNex.Views.Accounts.Selector;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Account
{
	public class BrokerSelectorBrokerItemView : BaseListItemView<BrokerSelectorBrokerItemView, IBrokerItemSelectorViewModel>
	{
		public BrokerSelectorBrokerItemView(
			global::MvvmCross.Binding.Droid.Views.IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext,
			Android.Views.ViewGroup parent,
			int templateId)
			: base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		/// <summary>
		/// Each lookup searches Content again on every access and returns null if the id is missing
		/// from the layout.
		/// </summary>
		private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(Resource.Id.brokerLogo);

		private TextView BrokerTitleTextView => Content.FindViewById<TextView>(Resource.Id.brokerTitle);

		private ImageView CopyLogoImageView => Content.FindViewById<ImageView>(Resource.Id.copyLogo);

		private TextView CopyTitleTextView => Content.FindViewById<TextView>(Resource.Id.cTraderCopyTitle);

		#region Overrides

		protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BrokerSelectorBrokerItemView, IBrokerItemSelectorViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet.BindText(BrokerTitleTextView, vm => vm.BrokerTitle);
			// The logo view is bound to its own child view model, not to the row's view model.
			bindingSet.BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel);
			// The icon and the label share one flag, so they always show or hide together.
			bindingSet.BindVisibility(CopyLogoImageView, vm => vm.IsCopyEnabled);
			bindingSet.BindVisibility(CopyTitleTextView, vm => vm.IsCopyEnabled);
		}

		protected override void ApplyStyles()
		{
			base.ApplyStyles();

            // The null-conditional skips styling when no brokerLogo view is found, so layouts
            // without a logo still work here.
            BrokerLogoView?.SetFontAndWhiteColor(Resource.Style.TextViewStyle_BrokerLogo);
		}

		protected override void Localize()
		{
			base.Localize();

			// The label is a fixed literal, not taken from MobileStrings, so it stays the same in
			// every language.
			CopyTitleTextView.Text = "cTrader Copy";
		}

		#endregion Overrides
	}
}

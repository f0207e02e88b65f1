/*
 * Header row for a linked account on the alerts settings screen. It binds an
 * ILinkedAccountViewModel to a text line, a live or demo icon, a swap-free icon and the broker
 * logo. All views are looked up inside the inflated Content.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels;
using Mobile.ViewModels.Accounts.Selector;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Views.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account.Selector
{
	public class AlertsSettingsLinkedAccountHeaderView : BaseListItemView<AlertsSettingsLinkedAccountHeaderView, ILinkedAccountViewModel>
	{
		public AlertsSettingsLinkedAccountHeaderView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
			: base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		/// <summary>
		/// The icon is chosen from IsLive: true gives the live-account tab bar drawable and false
		/// gives the demo one. The broker logo's data context and visibility both come from the
		/// child BrokerLogoViewModel. Unlike the selector item, this header shows the plain Title
		/// with no broker name or details line.
		/// </summary>
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<AlertsSettingsLinkedAccountHeaderView, ILinkedAccountViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(LinkedTraderAccountLogin, vm => vm.Title)
				.BindDrawableId(AccountIconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.tabbar_item_live_account : Resource.Drawable.tabbar_item_demo_account)
				.BindVisibility(SwapIcon, model => model.IsSwapFree)
				.BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
				.BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible);
		}

		/// <summary>
		/// Views are looked up in Content, the inflated template, on every access.
		/// </summary>
		private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.AccountIconImageView);

		private TextView LinkedTraderAccountLogin => Content.FindViewById<TextView>(Resource.Id.LinkedTraderAccountLogin);

		private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(Resource.Id.BrokerLogoView);

		private View SwapIcon => Content.FindViewById<View>(Resource.Id.SwapIcon);
	}
}

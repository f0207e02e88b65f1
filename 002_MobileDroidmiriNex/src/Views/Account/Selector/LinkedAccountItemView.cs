/*
 * List item for a linked account in the account selector. The constructor is private, so items are
 * made only through CreateAndInitialize, which constructs the item and then runs Initialize before
 * handing it back. Its bindings fill the title with the broker name, a short details line, a live
 * or demo icon, a swap-free icon and the broker logo, and ApplyStyles gives the logo a font and
 * white text.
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
	public sealed class LinkedAccountItemView : BaseListItemView<LinkedAccountItemView, ILinkedAccountViewModel>
	{
		private LinkedAccountItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
		{
		}

		/// <summary>
		/// This runs Initialize right after construction, so the item returned to the caller is
		/// already set up.
		/// </summary>
		public static LinkedAccountItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
		{
			var view = new LinkedAccountItemView(layoutInflaterHolder, dataContext, parent, templateId);
			view.Initialize();

			return view;
		}

		/// <summary>
		/// The login line shows TitleWithBrokerName and the details line shows ShortDetailsText.
		/// For IsLive, true picks the live-account drawable and false picks the demo one.
		/// </summary>
		protected override void CreateBindings(MvxFluentBindingDescriptionSet<LinkedAccountItemView, ILinkedAccountViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(LinkedTraderAccountLogin, vm => vm.TitleWithBrokerName)
				.BindDrawableId(AccountIconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.tabbar_item_live_account : Resource.Drawable.tabbar_item_demo_account)
				.BindVisibility(SwapIcon, model => model.IsSwapFree)
				.BindText(LinkedTraderAccountDetails, vm => vm.ShortDetailsText)
				.BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
				.BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible);
		}

		/// <summary>
		/// The ?. means that when the template has no BrokerLogoView, no styling is applied and no
		/// error is raised.
		/// </summary>
		protected override void ApplyStyles()
		{
			base.ApplyStyles();

			BrokerLogoView?.SetFontAndWhiteColor(Resource.Style.TextAppearance_M2);
		}

		private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.AccountIconImageView);

		private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(Resource.Id.BrokerLogoView);

		private TextView LinkedTraderAccountLogin => Content.FindViewById<TextView>(Resource.Id.LinkedTraderAccountLogin);

		private TextView LinkedTraderAccountDetails => Content.FindViewById<TextView>(Resource.Id.LinkedTraderAccountDetails);

		/// <summary>
		/// Here the non-generic lookup is used, so the result is a plain View. That is enough
		/// because only its visibility is bound.
		/// </summary>
		private View SwapIcon => Content.FindViewById(Resource.Id.SwapIcon);
	}
}

/*
 * List item view that draws the header row for one linked account. It shows the trader login, a
 * live or demo icon, a swap icon and the broker logo. It binds against an ILinkedAccountViewModel,
 * and every child view is looked up inside Content.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Extensions;
using Mobile.Droid.miriNex.Views.Accounts.Selector;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    public class LinkedAccountHeaderView : BaseListItemView<LinkedAccountHeaderView, ILinkedAccountViewModel>
    {
        /// <summary>
        /// The constructor only forwards the inflater holder, data context, parent and template id
        /// to the base list item view.
        /// </summary>
        public LinkedAccountHeaderView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId) { }

        private AppCompatImageView AccountIconImageView => Content.FindViewById<AppCompatImageView>(Resource.Id.brokerLogo);

        private Android.Widget.TextView LinkedTraderAccountLogin => Content.FindViewById<Android.Widget.TextView>(Resource.Id.linkedAccountHeaderView_traderLogin);

        private BrokerLogoView BrokerLogoView => Content.FindViewById<BrokerLogoView>(Resource.Id.brokerLogoView);

        /// <summary>
        /// The swap icon is used only for its visibility, so it is looked up as a plain View.
        /// </summary>
        private View SwapIcon => Content.FindViewById(Resource.Id.availableSwap);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<LinkedAccountHeaderView, ILinkedAccountViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(LinkedTraderAccountLogin , vm => vm.Title)
            .BindDrawableId(AccountIconImageView, model => model.IsLive, isLive => isLive ? Resource.Drawable.live : Resource.Drawable.demo)
            .BindVisibility(SwapIcon, model => model.IsSwapFree)
            .BindDataContext(BrokerLogoView, vm => vm.BrokerLogoViewModel)
            .BindVisibility(BrokerLogoView, vm => vm.BrokerLogoViewModel.IsVisible);
        }
    }
}

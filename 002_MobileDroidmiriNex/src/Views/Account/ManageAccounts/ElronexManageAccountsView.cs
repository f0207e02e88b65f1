/*
 * Full-screen fragment listing account management entries: the broker's own portal link, trading
 * accounts, new live account and new demo account. OnLayoutCreated sets the icons on each item,
 * CreateBindings links every item to a view model command and hides the create entries when their
 * commands cannot run, and Localize fills in titles and subtitles. The portal entry's title comes
 * from the build configuration, not from the localized strings.
 */
using Android.Views;
using Common.Domain.Application.Configuration;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Accounts;
using Mobile.ViewModels;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Account.ManageAccounts
{
    /// <summary>
    /// The view model is taken through its interface, IElronexManageAccountsViewModel, so any
    /// implementation with these commands and flags will bind.
    /// </summary>
    public class ElronexManageAccountsView : BaseFullScreenFragment<IElronexManageAccountsViewModel> 
    {
        protected override int LayoutId => Resource.Layout.ElronexManageAccountsView;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The portal entry shows only a title; every other item gets a subtitle in Localize.
            OpenMyElronexCommand.HideSubtitle();
            OpenMyElronexCommand.SetStartDrawable(Resource.Drawable.settings);
            // The portal entry always shows its link icon. For the two create entries, the icon is
            // set by bindings instead.
            OpenMyElronexCommand.IsLinkIconVisible = true;

            TradingAccountsItemView.SetStartDrawable(Resource.Drawable.iconTradingAccounts_24);
            NewLiveAccountItemView.SetStartDrawable(Resource.Drawable.iconNewLiveAccount_24);
            NewDemoAccountItemView.SetStartDrawable(Resource.Drawable.iconNewDemoAccount_24);
            // The end drawables are only the image that appears when IsLinkIconVisible is true;
            // whether the icon shows is controlled separately.
            OpenMyElronexCommand.SetOptionalEndDrawable(Resource.Drawable.default_link_24);
            NewLiveAccountItemView.SetOptionalEndDrawable(Resource.Drawable.default_link_24);
            NewDemoAccountItemView.SetOptionalEndDrawable(Resource.Drawable.default_link_24);
        }

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IElronexManageAccountsViewModel>, IElronexManageAccountsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // OpenMyElronexCommand is the property holding the item view, and it is bound to the
            // view model command of the same name.
            bindingSet.BindClickAndEnability(OpenMyElronexCommand, vm => vm.OpenMyElronexCommand)
                .BindClickAndEnability(TradingAccountsItemView, vm => vm.OpenTradingAccountsCommand)
                .BindClickAndEnability(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindClickAndEnability(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindVisibilityFromCommandExecutability(NewLiveAccountItemView, vm => vm.OpenLiveAccountCommand)
                .BindVisibilityFromCommandExecutability(NewDemoAccountItemView, vm => vm.OpenDemoAccountCommand)
                .BindProperty(NewDemoAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateDemoAccountOpensWebPage, MvxBindingMode.OneWay)
                .BindProperty(NewLiveAccountItemView, v => v.IsLinkIconVisible, vm => vm.IsCreateLiveAccountOpensWebPage, MvxBindingMode.OneWay);

        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The portal entry's title comes from broker info in DroidBuildConfiguration, so it
            // follows the build rather than the current language.
            OpenMyElronexCommand.Title = DroidBuildConfiguration.Instance.ElronexBrokerInfo.MyElronexInfo.Title;
            TradingAccountsItemView.Title = LocalizedStrings.MobileStrings.Trading_Accounts;
            TradingAccountsItemView.Subtitle = LocalizedStrings.MobileStrings.ManageAccountsView_EditAccountsNameAndVisibility;
            NewLiveAccountItemView.Title = LocalizedStrings.MobileStrings.ManageAccountsView_NewLiveAccount;
            NewLiveAccountItemView.Subtitle = LocalizedStrings.MobileStrings.ManageAccountsView_CreateNewLiveTradingAccount;
            NewDemoAccountItemView.Title = LocalizedStrings.MobileStrings.ManageAccountsView_NewDemoAccount;
            NewDemoAccountItemView.Subtitle = LocalizedStrings.MobileStrings.ManageAccountsView_CreateNewDemoTradingAccount;
        }

        /// <summary>
        /// Each item property runs FindViewById again on every access, so it returns null until the
        /// layout containing these ids is inflated.
        /// </summary>
        private ManageAccountItemView OpenMyElronexCommand => FindViewById<ManageAccountItemView>(Resource.Id.openMyElronexCommand);

        private ManageAccountItemView TradingAccountsItemView => FindViewById<ManageAccountItemView>(Resource.Id.tradingAccountsView);

        private ManageAccountItemView NewLiveAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.createLiveAccountItem);

        private ManageAccountItemView NewDemoAccountItemView => FindViewById<ManageAccountItemView>(Resource.Id.createDemoAccountItem);
    }
}

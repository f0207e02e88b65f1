/*
 * Hosts a Material bottom navigation bar with five app entries whose visibility, selection, chat
 * icon and titles follow the bound IBottomMenuViewModel and the current culture. AddSubviews
 * builds the menu, keeps each item in a property and subscribes to culture changes. CreateBindings
 * then drives those items from the view model, and RemoveSubviews drops the subscription and
 * removes the bar. Titles are set at build time and again from OnCurrentCultureChangedInUIThread.
 */
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Common.Domain.Application;
using Google.Android.Material.BottomNavigation;
using global::MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.BottomMenu;
using Mobile.ViewModels.Localization;
using AndroidX.Core.Content;
using Common.Domain.Services.App;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Main
{
    [global::Android.Runtime.Register("mirinex.BottomMenuView")]
    public sealed class BottomMenuView : BindableFrameLayout<BottomMenuView, IBottomMenuViewModel>, ICurrentCultureChangedUIThreadListener
    {
        private IMenuItem TradeAppItem { get; set; }

        private IMenuItem CopyAppItem { get; set; }

        private IMenuItem BlotterAppItem { get; set; }

        private IMenuItem FundsManagementAppItem { get; set; }

        private IMenuItem ChatAppItem { get; set; }

        private BottomNavigationView BottomNavigationView { get; set; }

        public BottomMenuView(Context context)
            : base(context, null)
        {
        }

        public BottomMenuView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override void AddSubviews()
        {
            // A null icon tint list keeps the drawables' own colors instead of tinting them, while
            // the text color comes from a color state list resource.
            BottomNavigationView = new BottomNavigationView(Context)
            {
                ItemIconTintList = null,
                LabelVisibilityMode = LabelVisibilityMode.LabelVisibilityLabeled,
                ItemTextColor = ContextCompat.GetColorStateList(Application.Context, Resource.Color.bottom_menu_tint_color),
            };

            BottomNavigationView.SetBackgroundColor(global::Android.Resource.Color.White.ColorFromResourceId());

            var menu = BottomNavigationView.Menu;
            // Every item is added with order Menu.None, so the items appear in insertion order:
            // Trade, Copy, Blotter, deposit, Chat.
            menu.Clear();

            // If the menu is null every item property stays null, which is why all later item
            // access uses the null-conditional operator. Only Trade is explicitly made visible
            // here; the others get their visibility from bindings.
            TradeAppItem = menu
                ?.Add(Menu.None, Resource.Id.tradeApp, Menu.None, MobileStrings.Trade)
                ?.SetIcon(Resource.Drawable.vector_drawable_trade_icon)
                ?.SetVisible(true);

            CopyAppItem = menu
                ?.Add(Menu.None, Resource.Id.copyApp, Menu.None, MobileStrings.Copy)
                ?.SetIcon(Resource.Drawable.vector_drawable_copy);

            BlotterAppItem = menu
                ?.Add(Menu.None, Resource.Id.blotterApp, Menu.None, MobileStrings.Blotter)
                ?.SetIcon(Resource.Drawable.vector_drawable_blotter);

            FundsManagementAppItem = menu
                ?.Add(Menu.None, Resource.Id.fundsManagementApp, Menu.None, MobileStrings.DepositAsVerb)
                ?.SetIcon(Resource.Drawable.vector_drawable_deposit);

            // Chat starts with the blotter icon until the unread-count binding in CreateBindings
            // replaces it.
            ChatAppItem = menu
                ?.Add(Menu.None, Resource.Id.chatApp, Menu.None, MobileStrings.Chat)
                ?.SetIcon(Resource.Drawable.vector_drawable_blotter);

            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.AddListener(this, true);

            Localize();

            AddView(BottomNavigationView);
        }

        /// <summary>
        /// Re-reads each title from MobileStrings so the titles follow the current culture; items
        /// left null are skipped.
        /// </summary>
        private void Localize()
        {
            TradeAppItem?.SetTitle(MobileStrings.Trade);
            CopyAppItem?.SetTitle(MobileStrings.Copy);
            BlotterAppItem?.SetTitle(MobileStrings.Blotter);
            FundsManagementAppItem?.SetTitle(MobileStrings.DepositAsVerb);
            ChatAppItem?.SetTitle(MobileStrings.Chat);
        }

        /// <summary>
        /// Mirrors AddSubviews by unsubscribing from culture changes before removing the bar.
        /// </summary>
        protected override void RemoveSubviews()
        {
            RootResolver.Instance.Resolve<ICurrentCultureUIThreadNotificationService>().CurrentCultureChangedEvent.RemoveListener(this);
            RemoveView(BottomNavigationView);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BottomMenuView, IBottomMenuViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each visibility flag is pushed one way onto its menu item; Trade has no visibility
            // binding.
            bindingSet
                .BindOneWay(this, (v, value) => v.BlotterAppItem?.SetVisible(value), vm => vm.IsBlotterVisible)
                .BindOneWay(this, (v, value) => v.ChatAppItem?.SetVisible(value), vm => vm.IsChatVisible)
                .BindOneWay(this, (v, value) => v.CopyAppItem?.SetVisible(value), vm => vm.IsCopyVisible)
                .BindOneWay(this, (v, value) => v.FundsManagementAppItem?.SetVisible(value), vm => vm.IsFundsManagementVisible);

            // Selection goes through NavigationItemSelectedTargetBinding, which links the bar's
            // selected item to SelectedBottomMenuItem.
            bindingSet
                .Bind(BottomNavigationView)
                .ForTargetBindingFactory(v => new NavigationItemSelectedTargetBinding(v))
                .To(vm => vm.SelectedBottomMenuItem);

            // Any positive unread count selects the new-chat icon, and zero or less selects the
            // plain chat icon. For example, 3 gives the new-chat icon and 0 gives the plain one.
            bindingSet
                .BindOneWay(
                    ChatAppItem,
                    (v, value) => v.SetIcon(value > 0
                        ? Resource.Drawable.vector_drawable_new_chat_icon
                        : Resource.Drawable.vector_drawable_chat),
                    vm => vm.ChatWithBrokerUnreadMessageCountViewModel.Value);
        }

        public void OnCurrentCultureChangedInUIThread() => Localize();
    }
}

/*
 * Tells a recycler list how to show the menu's mixed items. GetItemViewType turns each item's view
 * model into one of three view-type numbers. GetItemLayoutId and GetViewHolderCreator turn that
 * number into a layout and a view-holder factory. The three constants tie these methods together,
 * so a new item kind needs its own constant and a case in both switches.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.Menu.Items;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemTemplateSelector : IExtendedTemplateSelector
    {
        private const int MenuItemViewModelItem = 1;
        private const int MenuDividerViewModelItem = 2;
        private const int MenuSettingsViewModelItem = 3;

        public int GetItemViewType(object item)
        {
            // Separators are checked first. Any other item, null included (an `is` test is false
            // for null), becomes a settings item if it implements ISettingsMenuItemViewModel, and
            // a plain item otherwise.
            if (item is MenuSeparatorViewModel)
            {
                return MenuDividerViewModelItem;
            }
            
            return (item is ISettingsMenuItemViewModel) ? MenuSettingsViewModelItem : MenuItemViewModelItem;
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case MenuDividerViewModelItem:
                    return Resource.Layout.item_divider_menu;
                case MenuItemViewModelItem:
                    return Resource.Layout.item_menu;
                case MenuSettingsViewModelItem:
                    return Resource.Layout.item_menu_with_switch;
                
                // Only the three known ids are valid. Any other number throws instead of picking a
                // layout.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case MenuDividerViewModelItem:
                    return CreateDividerViewHolder;
                case MenuItemViewModelItem:
                    return CreateMenuItemHolder;
                case MenuSettingsViewModelItem:
                    return CreateSettingsMenuItemHolder;
                
                // Must stay in step with GetItemLayoutId. For example, view type 3 gets
                // item_menu_with_switch there and a settings holder here.
                default: throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Dividers (type 2) are never clickable. Plain items (1) and settings items (3) are
        /// clickable.
        /// </summary>
        public bool IsClickable(int viewType) => viewType == MenuItemViewModelItem || viewType == MenuSettingsViewModelItem;

        private static MvxRecyclerViewHolder CreateDividerViewHolder(View view, IMvxAndroidBindingContext ctx) => new MenuDividerRecyclerViewHolder(view, ctx);

        private static MvxRecyclerViewHolder CreateMenuItemHolder(View view, IMvxAndroidBindingContext ctx) => new MenuItemRecyclerViewHolder(view, ctx);
        
        private static MvxRecyclerViewHolder CreateSettingsMenuItemHolder(View view, IMvxAndroidBindingContext ctx) => new MenuItemRecyclerSettingsViewHolder(view, ctx);

    }
}

/*
 * Maps toolbar item kinds to the sidebar variants of their icons. It uses the same enum as the tab
 * toolbar converter but a smaller, partly different set of cases.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Base.TabToolbarItems;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class ToolbarMenuItemKindToImageConverter : ValueConverter<TabToolbarItemKind, int>
    {
        public static readonly ToolbarMenuItemKindToImageConverter Instance = new ToolbarMenuItemKindToImageConverter();

        private ToolbarMenuItemKindToImageConverter()
        {
        }

        protected override int TypedConvert(TabToolbarItemKind toolbarItemKind, object parameter)
        {
            // Edit and EditFavorites share edit_order_sidebar, while FavoritesList and SortList
            // get separate list icons; the parameter plays no part.
            switch (toolbarItemKind)
            {
                case TabToolbarItemKind.Edit:
                {
                    return Resource.Drawable.edit_order_sidebar;
                }

                case TabToolbarItemKind.FavoritesList:
                {
                    return Resource.Drawable.edit_favorite_list;
                }

                case TabToolbarItemKind.SortList:
                {
                    return Resource.Drawable.change_favorite_list;
                }

                case TabToolbarItemKind.Refresh:
                {
                    return Resource.Drawable.refresh_icon_sidebar;
                }

                case TabToolbarItemKind.Filter:
                {
                    return Resource.Drawable.filter_sidebar;
                }

                case TabToolbarItemKind.Add:
                {
                    return Resource.Drawable.plotIndicator_sidebar;
                }

                // Settings is handled here, while the tab toolbar converter throws for it.
                case TabToolbarItemKind.Settings:
                {
                    return Resource.Drawable.settings_sidebar;
                }

                // CopyTradesWindow shows a close icon here, whereas the tab toolbar converter
                // gives it plotIndicator.
                case TabToolbarItemKind.CopyTradesWindow:
                {
                    return Resource.Drawable.close_sidebar_48px;
                }

                case TabToolbarItemKind.EditFavorites:
                {
                    return Resource.Drawable.edit_order_sidebar;
                }

                // Kinds not listed, among them Search, Close and Help, throw ArgumentException
                // named after the kind, so a binding must pass only handled kinds.
                default:
                {
                    throw new ArgumentException(toolbarItemKind.ToString());
                }
            }
        }
    }
}

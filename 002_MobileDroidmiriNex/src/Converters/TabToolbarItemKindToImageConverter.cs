/*
 * Maps each tab toolbar item kind to the drawable id shown for it on a tab toolbar. The same enum
 * feeds the sidebar converter, which maps a different subset of kinds to sidebar drawables.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Base.TabToolbarItems;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TabToolbarItemKindToImageConverter : ValueConverter<TabToolbarItemKind, int>
    {
        public static readonly TabToolbarItemKindToImageConverter Instance = new TabToolbarItemKindToImageConverter();

        private TabToolbarItemKindToImageConverter()
        {
        }

        /// <summary>
        /// The parameter is ignored; only the kind selects the icon.
        /// </summary>
        protected override int TypedConvert(TabToolbarItemKind toolbarItemKind, object parameter)
        {
            // Several kinds share an icon: Edit and EditFavorites both give edit, and Add and
            // CopyTradesWindow both give plotIndicator.
            switch (toolbarItemKind)
            {
                case TabToolbarItemKind.Search:
                {
                    return Resource.Drawable.search;
                }

                case TabToolbarItemKind.Edit:
                {
                    return Resource.Drawable.edit;
                }

                case TabToolbarItemKind.Close:
                {
                    return Resource.Drawable.close;
                }

                case TabToolbarItemKind.Unselect:
                {
                    return Resource.Drawable.clear_48px;
                }

                // FavoritesList shows the outline pin, while Default uses the plain pin drawable.
                case TabToolbarItemKind.FavoritesList:
                {
                    return Resource.Drawable.pin_outline;
                }

                case TabToolbarItemKind.Default:
                {
                    return Resource.Drawable.pin;
                }

                case TabToolbarItemKind.EditFavorites:
                {
                    return Resource.Drawable.edit;
                }

                case TabToolbarItemKind.MoreOptions:
                {
                    return Resource.Drawable.settings;
                }

                case TabToolbarItemKind.Theme:
                {
                    return Resource.Drawable.copy_settings;
                }

                case TabToolbarItemKind.Help:
                {
                    return Resource.Drawable.tb_helrViewIcon;
                }

                case TabToolbarItemKind.MyOrders:
                {
                    return Resource.Drawable.bar_chart;
                }

                // Refresh gives refresh_icon here, while the sidebar converter returns
                // refresh_icon_sidebar for the same kind.
                case TabToolbarItemKind.Refresh:
                {
                    return Resource.Drawable.refresh_icon;
                }

                case TabToolbarItemKind.Filter:
                {
                    return Resource.Drawable.filter;
                }

                case TabToolbarItemKind.Add:
                {
                    return Resource.Drawable.plotIndicator;
                }

                case TabToolbarItemKind.CopyTradesWindow:
                {
                    return Resource.Drawable.plotIndicator;
                }

                // FollowersList uses the right-arrow drawable; this case has no block, with the
                // same effect as the others.
                case TabToolbarItemKind.FollowersList:
                    return Resource.Drawable.arrow_right;

                // Kinds without a case, such as SortList and Settings (which the sidebar converter
                // does handle), throw ArgumentException whose message is the kind's name.
                default:
                {
                    throw new ArgumentException(toolbarItemKind.ToString());
                }
            }
        }
    }
}

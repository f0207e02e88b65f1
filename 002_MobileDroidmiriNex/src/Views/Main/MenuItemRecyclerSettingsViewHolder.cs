/*
 * View holder for a settings entry in the menu list. Tapping the row runs the item's command, and
 * the title, icon and language flag follow the bound ISettingsMenuItemViewModel.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.Menu.Items.Settings;
using global::MvvmCross.Binding.BindingContext;
using global::MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemRecyclerSettingsViewHolder : BaseRecyclerViewHolder<ISettingsMenuItemViewModel>
    {
        public MenuItemRecyclerSettingsViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            
        }

        /// <summary>
        /// These lookups run FindViewById on every access instead of caching the views.
        /// </summary>
        private TextView TitleView => FindViewById<TextView>(Resource.Id.menu_settings_title);

        private ImageView IconImageView => FindViewById<ImageView>(Resource.Id.menu_settings_icon);
                
        private ImageView LanguageImageView => FindViewById<ImageView>(Resource.Id.menu_settings_language);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISettingsMenuItemViewModel>, ISettingsMenuItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
                        
            // Converters turn the icon type and the culture name into drawable ids; for example, a
            // culture name becomes a flag image id.
            bindingSet
                .BindClick(ItemView, vm => vm.Command)
                .BindText(TitleView, vm => vm.Title)
                .BindImageResourceFromId(IconImageView, vm => vm.MenuIconType, MenuIconTypeToResourceIdConverter.Instance)
                .BindImageResourceFromId(LanguageImageView, vm => vm.CultureName, CultureInfoNameToFlagImageIdConverter.Instance);
        }
    }
}

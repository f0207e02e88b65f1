/*
 * Binds one language row to an ILanguageViewModel. The title shows the display name and turns bold
 * while the language is selected, and the flag image is chosen from the culture name through a
 * converter. Instances come only from CreateAndInitialize, because the constructor is private, so
 * Initialize always runs before the holder is returned.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Settings.Language;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class SelectLanguageDropdownItemHolder : BaseListItemView<SelectLanguageDropdownItemHolder, ILanguageViewModel>
    {
        private SelectLanguageDropdownItemHolder(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(
            layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static SelectLanguageDropdownItemHolder CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new SelectLanguageDropdownItemHolder(layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SelectLanguageDropdownItemHolder, ILanguageViewModel> bindingSet)
        {
            // The base bindings are created first, then the row-specific ones are added to the
            // same set.
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(Title, vm => vm.DisplayName)
                .BindTrueToBold(Title, vm => vm.IsSelected)
                .BindImageResourceFromId(FlagImage, vm => vm.CultureName, Converters.CultureInfoNameToFlagImageIdConverter.Instance);
        }

        /// <summary>
        /// Looked up in Content on every access rather than cached, using the dropdown item layout
        /// ids.
        /// </summary>
        private TextView Title => Content.FindViewById<TextView>(Resource.Id.select_language_dropdown_item_title);

        private ImageView FlagImage => Content.FindViewById<ImageView>(Resource.Id.select_language_dropdown_flag_image);
    }
}

/*
 * Binds the language row shown for the current choice to an ILanguageViewModel, with the same
 * bindings as the dropdown holder: display name as text, bold when IsSelected, and a flag image
 * resolved from CultureName by a converter. The private constructor forces creation through
 * CreateAndInitialize, which runs Initialize before returning the view.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Settings.Language;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class SelectLanguageSelectedItemHolder : BaseListItemView<SelectLanguageSelectedItemHolder, ILanguageViewModel>
    {
        private SelectLanguageSelectedItemHolder(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(
            layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static SelectLanguageSelectedItemHolder CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new SelectLanguageSelectedItemHolder(layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();
            return view;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SelectLanguageSelectedItemHolder, ILanguageViewModel> bindingSet)
        {
            // Base bindings come first, then the title and flag bindings are added to the same
            // set.
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(Title, vm => vm.DisplayName)
                .BindTrueToBold(Title, vm => vm.IsSelected)
                .BindImageResourceFromId(FlagImage, vm => vm.CultureName, Converters.CultureInfoNameToFlagImageIdConverter.Instance);
        }

        /// <summary>
        /// Views are found in Content on each access, using the selected-item layout ids rather
        /// than the dropdown ones.
        /// </summary>
        private Android.Widget.TextView Title => Content.FindViewById<Android.Widget.TextView>(Resource.Id.select_language_selected_item_title);

        private Android.Widget.ImageView FlagImage => Content.FindViewById<Android.Widget.ImageView>(Resource.Id.select_language_selected_flag_image);
    }
}

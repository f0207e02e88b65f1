/*
 * Builds a dialog that lists languages and reports the selected row back to the view model. The
 * fragment binds the list to Languages and gives it a creator for language row holders. The list's
 * SelectedIndex is written into SelectedLanguageIndex. Each row shows a display name, in bold when
 * selected, and a flag image looked up from the culture name. Both the Cancel button and a touch
 * outside the dialog run CancelCommand.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Dialogs.SelectLanguageDialog;
using Mobile.ViewModels.Settings.Language;

namespace Mobile.Droid.miriNex.Views
{
    public sealed class SelectLanguageDialogFragment : BaseDialogFragment<ISelectLanguageDialogViewModel>
    {
        protected override int LayoutId => Resource.Layout.dialog_select_language;
        protected override bool IsTouchOutsideCancelable { get; } = true;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<ISelectLanguageDialogViewModel>, ISelectLanguageDialogViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            LanguagesList.SetViewHolderCreator((itemView, context) => new SelectLanguageDialogFragmentLanguagesListItemHolder(itemView, context));
            bindingSet.BindItemsSource(LanguagesList, vm => vm.Languages);
            // OneWayToSource sends taps on the list into SelectedLanguageIndex, but a change made
            // in the view model does not move the list's selection.
            bindingSet.BindProperty(LanguagesList, v => v.SelectedIndex, vm => vm.SelectedLanguageIndex, MvxBindingMode.OneWayToSource);
            bindingSet.BindClickAndEnability(CancelButton, vm => vm.CancelCommand);
            // The target is named by string, so the fragment has to expose a TouchedOutside member
            // under exactly that name.
            bindingSet.Bind(this).For("TouchedOutside").To((ISelectLanguageDialogViewModel vm) => vm.CancelCommand);

        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            Title.Text = LocalizedStrings.MobileStrings.SelectYourLanguage;
            CancelButton.Text = LocalizedStrings.MobileStrings.Cancel;
        }

        private DecoratedRecyclerView LanguagesList => FindViewById<DecoratedRecyclerView>(Resource.Id.LstLanguages);
        private TextView Title => FindViewById<TextView>(Resource.Id.LblTitle);
        private AppCompatButton CancelButton => FindViewById<AppCompatButton>(Resource.Id.BtnCancel);
    }

    public class SelectLanguageDialogFragmentLanguagesListItemHolder : BaseRecyclerViewHolder<ILanguageViewModel>
    {
        public SelectLanguageDialogFragmentLanguagesListItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ILanguageViewModel>, ILanguageViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The chained call makes the same Title view bold only while IsSelected is true.
            bindingSet.BindText(Title, vm => vm.DisplayName).
                BindTrueToBold(Title, vm => vm.IsSelected);

            // The converter turns CultureName into an image resource id, which is then set on
            // FlagImage.
            bindingSet.BindImageResourceFromId(FlagImage, vm => vm.CultureName, CultureInfoNameToFlagImageIdConverter.Instance);
        }

        private TextView Title => FindViewById<TextView>(Resource.Id.Title);
        private ImageView FlagImage => FindViewById<ImageView>(Resource.Id.FlagImage);
    }
}

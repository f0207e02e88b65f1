/*
 * Shows the selected language as a flag image and a name, using the view_control_language_selector
 * layout bound to an ISelectLanguageControlViewModel. Tapping the background view runs
 * ShowSelectLanguageDialogCommand, and the view's enabled state follows that command. The flag is
 * a drawable resource id converted from the selected culture name.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.SelectLanguageControl;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls;

[Register("mirinex.SelectLanguageControl")]
public class SelectLanguageControl : BindableConstraintView<SelectLanguageControl, ISelectLanguageControlViewModel>
{
    public SelectLanguageControl(Context context)
        : base(context)
    {
    }

    public SelectLanguageControl(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    protected override int LayoutId => Resource.Layout.view_control_language_selector;

    /// <summary>
    /// Each child view is looked up again on every access and marked non-null with !, so these
    /// properties only work after the layout has been inflated.
    /// </summary>
    AppCompatImageView FlagImageView => FindViewById<AppCompatImageView>(Resource.Id.flagImageView)!;
    TextView TitleTextView => FindViewById<TextView>(Resource.Id.nameTextView)!;
    View BackgroundView => FindViewById<View>(Resource.Id.backgroundView)!;

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SelectLanguageControl, ISelectLanguageControlViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        bindingSet.BindClickAndEnability(BackgroundView, vm => vm.ShowSelectLanguageDialogCommand);
        bindingSet.BindText(TitleTextView, vm => vm.SelectedLanguage);
        bindingSet.BindImageResourceFromId(FlagImageView, vm => vm.SelectedCultureName, CultureInfoNameToFlagImageIdConverter.Instance);
    }
}

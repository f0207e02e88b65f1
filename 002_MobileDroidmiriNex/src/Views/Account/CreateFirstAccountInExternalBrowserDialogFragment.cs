/*
 * Shows a dialog that lets the user open a live or demo account in an external browser, or change
 * their miriNex ID. Localize fills the title, subtitle and all three button labels from
 * MobileStrings. CreateBindings wires each button to its own view-model command through
 * BindClickAndEnability, so tapping runs that command and the button's enabled state is bound to
 * the same command. The layout and view lookups follow the same pattern as the other account
 * views.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.CId;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Account;

public sealed class CreateFirstAccountInExternalBrowserDialogFragment : 
    BaseDialogFragment<ICreateFirstAccountInExternalBrowserDialogFragmentViewModel>
{
    /// <summary>
    /// Looked up on each access; these are valid only after the dialog layout is inflated.
    /// </summary>
    private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.titleTextView);
    private TextView SubtitleTextView => this.FindViewById<TextView>(Resource.Id.subtitleTextView);
    private Button OpenLiveAccountButton => this.FindViewById<Button>(Resource.Id.openLiveAccountButton);
    private Button OpenDemoAccountButton => this.FindViewById<Button>(Resource.Id.openDemoAccountButton);
    private Button ChangeMiriNexIdButton => this.FindViewById<Button>(Resource.Id.changeMiriNexIdButton);

    protected override int LayoutId => Resource.Layout.CreateFirstAccountInExternalBrowserDialogView;

    protected override void Localize(View view)
    {
        base.Localize(view);

        TitleTextView.Text = global::Mobile.LocalizedStrings.MobileStrings.CreateAccount;
        SubtitleTextView.Text = global::Mobile.LocalizedStrings.MobileStrings.CreateLinkedAccountWithBrowser_PleaseProceedWithTheAccountCreation;

        OpenLiveAccountButton.Text = global::Mobile.LocalizedStrings.MobileStrings.OpenLiveAccount;
        OpenDemoAccountButton.Text = global::Mobile.LocalizedStrings.MobileStrings.OpenDemoAccount;
        ChangeMiriNexIdButton.Text = global::Mobile.LocalizedStrings.MobileStrings.ChangeMiriNexID;
    }

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<ICreateFirstAccountInExternalBrowserDialogFragmentViewModel>, ICreateFirstAccountInExternalBrowserDialogFragmentViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Each button is bound to its command for both click and enabled state, so no separate
        // enabling flag is needed.
        bindingSet.BindClickAndEnability(OpenLiveAccountButton, vm => vm.OpenLiveAccountCommand)
            .BindClickAndEnability(OpenDemoAccountButton, vm => vm.OpenDemoAccountCommand)
            .BindClickAndEnability(ChangeMiriNexIdButton, vm => vm.ChangeMiriNexIdCommand);
    }
}

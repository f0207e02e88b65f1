/*
 * Shows a full-screen form for opening a trading account with a broker picked from a combo box,
 * either in the app or through a link. Everything is driven by view-model bindings set up in
 * CreateBindings. Two loading flags gate the layout: the whole form stays hidden while the broker
 * configuration loads, and the account section stays hidden while GUI settings load. The live/demo
 * radio pair chooses which parameter container is visible. Inside each container, either the
 * embedded form or its link button is shown, depending on whether in-app creation is allowed for
 * that account type.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.CreateAccount;
using CreateDemoAccountFormView = Mobile.Droid.miriNex.Views.Account.CreateDemoAccountFormView;
using CreateLiveAccountFormView = Mobile.Droid.miriNex.Views.Account.CreateLiveAccountFormView;

namespace Mobile.Droid.miriNex.Views.Account;

public class CreateCrossBrokerAccountView :
    BaseFullScreenFragment<ICreateCrossBrokerAccountViewModel>
{
    /// <summary>
    /// Each of these properties calls FindViewById on every access rather than caching, so they
    /// only return views once the layout is inflated.
    /// </summary>
    private View MainContainer => FindViewById<View>(Resource.Id.mainContainer);
    private ComboBoxWithMultipleLayouts BrokersList =>
        FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.brokersList);
    private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
    private View AccountParametersContainer =>
        FindViewById<View>(Resource.Id.accountParametersContainer);

    private RadioButton DemoRadioButton => FindViewById<RadioButton>(Resource.Id.demoRadioButton);
    private RadioButton LiveRadioButton => FindViewById<RadioButton>(Resource.Id.liveRadioButton);
    private View LiveAccountParametersContainer =>
        FindViewById<View>(Resource.Id.liveAccountParametersContainer);

    private View DemoAccountParametersContainer =>
        FindViewById<View>(Resource.Id.demoAccountParametersContainer);
    private CreateLiveAccountFormView LiveFormView =>
        FindViewById<CreateLiveAccountFormView>(Resource.Id.liveFormView);
    private CreateDemoAccountFormView DemoFormView =>
        FindViewById<CreateDemoAccountFormView>(Resource.Id.demoFormView);
    private Button CreateLiveAccountByLinkButton =>
        FindViewById<Button>(Resource.Id.createLiveAccountByLinkButton);
    private Button CreateDemoAccountByLinkButton =>
        FindViewById<Button>(Resource.Id.createDemoAccountByLinkButton);

    protected override int LayoutId => Resource.Layout.CreateCrossBrokerAccountView;

    protected override void CreateBindings(View view,
        MvxFluentBindingDescriptionSet<BaseFragment<ICreateCrossBrokerAccountViewModel>,
            ICreateCrossBrokerAccountViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // The selector decides the layout of each broker entry; the combo box is then bound to
        // Brokers for its items and SelectedBroker for its selection.
        BrokersList.ItemTemplateSelector = new BrokerItemTemplateSelector();
        bindingSet.BindComboBoxWithMultipleLayouts(BrokersList, x => x.Brokers, x => x.SelectedBroker);

        // Checked state and enabled state come from separate view-model flags, so a radio button
        // can be shown checked while creation of that type is not allowed.
        bindingSet
            .BindChecked(LiveRadioButton, vm => vm.IsLiveSelected)
            .BindChecked(DemoRadioButton, vm => vm.IsDemoSelected)
            .BindEnability(LiveRadioButton, vm => vm.IsLiveAccountCreationAllowed)
            .BindEnability(DemoRadioButton, vm => vm.IsDemoAccountCreationAllowed);

        // The two flags hide different scopes: broker loading hides everything, GUI loading only
        // the account section, and the combiner merges both flags into one visibility value for
        // the progress bar.
        bindingSet
            .BindInvertedVisibility(MainContainer, vm => vm.IsBrokerConfigurationLoading)
            .BindInvertedVisibility(AccountParametersContainer, vm => vm.IsGuiSettingsLoading)
            .BindOneWayCombining(
                ProgressBar,
                (v, value) => v.Visibility = value,
                Converters.LoadingStatusesToProgressBarVisibilityCombiner.Instance,
                vm => vm.IsBrokerConfigurationLoading,
                vm => vm.IsGuiSettingsLoading);

        bindingSet
            .BindClick(CreateLiveAccountByLinkButton,
                vm => vm.CreateLiveAccountByLinkCommand)
            .BindClick(CreateDemoAccountByLinkButton,
                vm => vm.CreateDemoAccountByLinkCommand);

        // Each form and its link button are bound to the same flag, one directly and one inverted,
        // so exactly one of the pair is visible. For example, with
        // IsLiveAccountInAppCreationAllowed false, the live form hides and the live link button
        // shows.
        bindingSet
            .BindDataContext(LiveFormView, vm => vm.LiveFormViewModel)
            .BindDataContext(DemoFormView, vm => vm.DemoFormViewModel)
            .BindVisibility(LiveFormView, vm => vm.IsLiveAccountInAppCreationAllowed)
            .BindVisibility(DemoFormView, vm => vm.IsDemoAccountInAppCreationAllowed)
            .BindInvertedVisibility(CreateLiveAccountByLinkButton, vm => vm.IsLiveAccountInAppCreationAllowed)
            .BindInvertedVisibility(CreateDemoAccountByLinkButton, vm => vm.IsDemoAccountInAppCreationAllowed)
            .BindVisibility(LiveAccountParametersContainer, vm => vm.IsLiveSelected)
            .BindVisibility(DemoAccountParametersContainer, vm => vm.IsDemoSelected);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        // The radio labels are fixed text, while the link buttons below take their text from
        // MobileStrings.
        LiveRadioButton.Text = "Live";
        DemoRadioButton.Text = "Demo";

        CreateLiveAccountByLinkButton.Text = global::Mobile.LocalizedStrings.MobileStrings.OpenLiveAccount;
        CreateDemoAccountByLinkButton.Text = global::Mobile.LocalizedStrings.MobileStrings.OpenDemoAccount;
    }
}

/*
 * Builds the top bar, whose title area shows an account selector, a plain text title, a symbol
 * selector or a connection status, depending on the view model's TitleViewType. CreateBindings
 * gives each title widget a visibility binding tied to one TitleViewType value. The two combo
 * boxes get their item templates or view creators before their lists and selections are bound. The
 * icon buttons on the right are bound to a button collection from the view model. The private view
 * properties call FindViewById on every access rather than caching the view.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.ActionBar;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.ActionBar;

namespace Mobile.Droid.miriNex.Views.Main
{
    using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

    [global::Android.Runtime.Register("ctrader.ActionBarView")]
    public class ActionBarView : BindableConstraintView<ActionBarView, IActionBarViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.actionbar_view;

        public ActionBarView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {

        }

        public override InflatePriority InflatePriority => InflatePriority.First;

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ActionBarView, IActionBarViewModel> bindingSet)
        {
            // Each of these bindings passes the TitleViewType value its widget stands for as the
            // converter parameter. A type change therefore moves visibility from one widget to
            // another without any other code.
            bindingSet.BindVisibility(TraderAccountsList, vm => vm.TitleViewType,
                TitleViewTypeToVisibilityConverter.Instance, TitleViewType.AccountSelectorWithAccessToken);

            bindingSet.BindVisibility(PlainTextTitle, model => model.TitleViewType,
                TitleViewTypeToVisibilityConverter.Instance, TitleViewType.PlainText);

            bindingSet.BindVisibility(SymbolSelectorList, model => model.TitleViewType,
                TitleViewTypeToVisibilityConverter.Instance, TitleViewType.SymbolSelector);

            bindingSet.BindVisibility(ConnectingHeaderText, model => model.TitleViewType,
                TitleViewTypeToVisibilityConverter.Instance, TitleViewType.Connecting);

            bindingSet.BindVisibility(WaitingForNetworkHeaderText, model => model.TitleViewType,
                TitleViewTypeToVisibilityConverter.Instance, TitleViewType.WaitingForConnection);

            // The spinner belongs to two states, Connecting and WaitingForConnection, so a lambda
            // tests both values instead of the single-value converter.
            bindingSet.BindVisibility(ConnectivityProgressBar, model => model.TitleViewType,
                viewType => viewType == TitleViewType.Connecting || viewType == TitleViewType.WaitingForConnection);

            bindingSet.BindText(PlainTextTitle, model => model.PlainTitle);

            // The selector is assigned before BindComboBoxWithMultipleLayouts so that it is in
            // place when the account list gets items with different layouts.
            TraderAccountsList.ItemTemplateSelector = new LinkedAccountsSelectorTemplateSelector();
            

            bindingSet.BindComboBoxWithMultipleLayouts(TraderAccountsList,
                vm => vm.TraderAccountsSelectorViewModel.Accounts,
                vm => vm.TraderAccountsSelectorViewModel.CurrentAccount);
            
            // The open dropdown rows and the collapsed header use different views. Both creators
            // are set on the adapter before the symbol list is bound.
            SymbolSelectorList.Adapter.SetDropdownItemViewCreator(SymbolSelectorComboboxItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorComboboxHeaderView.CreateAndInitialize);

            bindingSet.BindComboBox(SymbolSelectorList, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            var topRightButtonsView = FindViewById<HorizontalIconButtonsView>(Resource.Id.traderTopIconsView);
            // ItemsSource is bound to a collection meant for UI-thread use, since the button view
            // reads it while drawing.
            bindingSet.BindProperty(topRightButtonsView, v => v.ItemsSource, vm => vm.TopRightButtonsViewModel.TabToolbarItemViewModelUIThreadCollection);
        }

        /// <summary>
        /// The two connection headers get fixed localized text here and have no text binding. Only
        /// their visibility follows the view model.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            WaitingForNetworkHeaderText.Text = LocalizedStrings.NoConnectionView_WaitingForNetwork;
            ConnectingHeaderText.Text = LocalizedStrings.NoConnectionView_Connecting;
        }
        
        private ComboBox SymbolSelectorList => FindViewById<ComboBox>(Resource.Id.symbolSelectorList);

        private ComboBoxWithMultipleLayouts TraderAccountsList => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.traderAccountsList);

        private TextView ConnectingHeaderText => FindViewById<TextView>(Resource.Id.connectingHeaderText);

        private TextView WaitingForNetworkHeaderText => FindViewById<TextView>(Resource.Id.waitingForNetworkHeaderText);

        private HorizontalIconButtonsView TopRightButtonsView => FindViewById<HorizontalIconButtonsView>(Resource.Id.traderTopIconsView);

        private TextView PlainTextTitle => FindViewById<TextView>(Resource.Id.titleTextView);

        private ProgressBar ConnectivityProgressBar => FindViewById<ProgressBar>(Resource.Id.connectivityProgress);
    }
}

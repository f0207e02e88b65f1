/*
 * Binds the header row of the watchlist list. Its add and edit image buttons are bound to the view
 * model's commands, and a combo box with a footer is bound to the watchlists, the selected one,
 * the header view model, the create command and a readiness flag. After binding, the combo box
 * adapter gets three view creators: one for the footer, one for dropdown rows and one for the
 * selected item. Each item view class has a private constructor and a static CreateAndInitialize
 * factory, so every instance has run Initialize before it is returned. Dropdown rows show a name,
 * a removal button and long-press editing, the footer shows localized text, and the selected item
 * shows the name.
 */
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using MvvmCross.Platform.Core;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public class WatchlistHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IWatchlistHeaderViewModel>
    {
        public WatchlistHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWatchlistHeaderViewModel>, IWatchlistHeaderViewModel> bindingSet)
        {
            // Looked up once because the same instance is needed both for the binding below and
            // for configuring its adapter afterwards.
            var spinner = view.FindViewById<ComboBoxWithFooter>(Resource.Id.watchlistSelectorComboBox);
            bindingSet
                .BindClickAndEnability(view.FindViewById<ImageButton>(Resource.Id.addSymbolButton), vm => vm.AddSymbolsCommand).
                BindClickAndEnability(view.FindViewById<ImageButton>(Resource.Id.editSymbolButton), vm => vm.EditSymbolsCommand)
                .BindComboBoxWithFooter(spinner, vm => vm.Watchlists, vm => vm.SelectedWatchlist, vm => vm, vm => vm.CreateWatchlistCommand, vm => vm.WatchlistsAreReady);

            // Configured after the binding, on the adapter of the same spinner. The footer view
            // class is typed for IWatchlistHeaderViewModel, which matches the vm => vm footer
            // argument above, while the dropdown and selected-item views are typed for
            // IWatchlistViewModel.
            spinner.Adapter
                .SetFooterViewCreator((inflaterHolder, dataContext, parent, templateId) => WatchlistSelectorFooterView.CreateAndInitialize(inflaterHolder, dataContext, parent, templateId))
                .SetDropdownItemViewCreator((inflaterHolder, dataContext, parent, templateId) => WatchlistSelectorDropDownItemView.CreateAndInitialize(inflaterHolder, dataContext, parent, templateId))
            .SetSelectedItemViewCreator((inflaterHolder, dataContext, parent, templateId) => WatchlistSelectorSelectedItemView.CreateAndInitialize(inflaterHolder, dataContext, parent, templateId));
        }
    }

    /// <summary>
    /// Dropdown row for a single watchlist. It binds the name text, a removal button that is
    /// visible only for removable watchlists, and a long click on the whole row that runs the edit
    /// command.
    /// </summary>
    public class WatchlistSelectorDropDownItemView : BaseListItemView<WatchlistSelectorDropDownItemView, IWatchlistViewModel>
    {
        WatchlistSelectorDropDownItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Pairs construction with Initialize, which the private constructor alone does not do.
        /// </summary>
        public static WatchlistSelectorDropDownItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var item = new WatchlistSelectorDropDownItemView(layoutInflaterHolder, dataContext, parent, templateId);
            item.Initialize();
            return item;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<WatchlistSelectorDropDownItemView, IWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Kept in a local because two bindings use it: visibility follows IsRemovable, and
            // click plus enabled state follow RemoveWatchlistCommand.
            var editButton = Content.FindViewById(Resource.Id.watchlistEditButton);
            bindingSet
                .BindText(Content.FindViewById<TextView>(Resource.Id.watchlistName), vm => vm.Name)
                .BindVisibility(editButton, vm => vm.IsRemovable)
                .BindClickAndEnability(editButton, vm => vm.RemoveWatchlistCommand)
                .BindLongClick(Content, vm => vm.EditWatchlistCommand);
        }
    }

    /// <summary>
    /// Footer entry of the watchlist dropdown. It has no bindings of its own and only fills in its
    /// localized label.
    /// </summary>
    public class WatchlistSelectorFooterView : BaseListItemView<WatchlistSelectorFooterView, IWatchlistHeaderViewModel>
    {
        WatchlistSelectorFooterView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorFooterView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var item = new WatchlistSelectorFooterView(layoutInflaterHolder, dataContext, parent, templateId);
            item.Initialize();
            return item;
        }

        /// <summary>
        /// Sets the label directly from the string resource instead of through a binding, after the
        /// base localization has run.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            var textView = Content.FindViewById<TextView>(Resource.Id.create_watchlist_button_text_view);
            textView.Text = LocalizedStrings.MobileStrings.CreateWatchlist;
        }
    }

    /// <summary>
    /// View shown in the closed combo box for the selected watchlist; it binds only the name.
    /// </summary>
    public class WatchlistSelectorSelectedItemView : BaseListItemView<WatchlistSelectorSelectedItemView, IWatchlistViewModel>
    {
        WatchlistSelectorSelectedItemView(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(inflaterHolder, dataContext, parent, templateId)
        {
        }

        public static WatchlistSelectorSelectedItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var item = new WatchlistSelectorSelectedItemView(layoutInflaterHolder, dataContext, parent, templateId);
            item.Initialize();
            return item;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<WatchlistSelectorSelectedItemView, IWatchlistViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            bindingSet
                .BindText(Content.FindViewById<TextView>(Resource.Id.watchlistName), vm => vm.Name);
        }
    }
}

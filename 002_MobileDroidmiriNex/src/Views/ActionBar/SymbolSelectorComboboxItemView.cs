/*
 * Supplies each item row of the symbol selector combobox in the action bar: a list item whose text
 * view shows the bound item's Title. Instances come only from CreateAndInitialize. It builds the
 * row through the private constructor and then runs Initialize, so the row is returned with its
 * setup done.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Controls.SymbolSelector;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;


namespace Mobile.Droid.miriNex.Views.ActionBar
{
    public class SymbolSelectorComboboxItemView : BaseListItemView<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorComboboxItemView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {

        }

        /// <summary>
        /// Looked up by id inside Content on every access, not cached.
        /// </summary>
        private TextView SymbolSelectorComboboxItemContent => Content.FindViewById<TextView>(Resource.Id.el_action_bar_symbol_selector_combobox_item_content);

        public static SymbolSelectorComboboxItemView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new SymbolSelectorComboboxItemView(layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();

            return view;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            
            // Base bindings go into the set first, and the Title binding is added after them to
            // the same set.
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(SymbolSelectorComboboxItemContent, vm => vm.Title);
        }


    }
}

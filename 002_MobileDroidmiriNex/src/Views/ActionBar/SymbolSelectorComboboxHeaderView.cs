/*
 * Supplies the header view of the symbol selector combobox in the action bar: a list item whose
 * text view shows the bound item's Title. Instances come only from CreateAndInitialize. It builds
 * the view through the private constructor and then runs Initialize, so the view is returned with
 * its setup done.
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
    public class SymbolSelectorComboboxHeaderView : BaseListItemView<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorComboboxHeaderView(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(layoutInflaterHolder, dataContext, parent, templateId)
        {

        }

        /// <summary>
        /// Looked up by id inside Content on every access, not cached.
        /// </summary>
        private TextView SymbolSelectorComboboxContent => Content.FindViewById<TextView>(Resource.Id.el_action_bar_symbol_selector_combobox_header_content);

        public static SymbolSelectorComboboxHeaderView CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
        {
            var view = new SymbolSelectorComboboxHeaderView(layoutInflaterHolder, dataContext, parent, templateId);
            view.Initialize();

            return view;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel> bindingSet)
        {
            
            // Base bindings go into the set first, and the Title binding is added after them to
            // the same set.
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(SymbolSelectorComboboxContent, vm => vm.Title);
        }


    }
}

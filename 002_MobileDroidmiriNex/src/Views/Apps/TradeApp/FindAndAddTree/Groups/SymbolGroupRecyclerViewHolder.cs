using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups
{
    /// <summary>
    /// Header row of an expandable instrument group in the picker tree.
    /// </summary>
    public class SymbolGroupRecyclerViewHolder : BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>
    {
        #region Constructors

        public SymbolGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        #endregion

        #region Methods

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>, ExpandableSymbolsGroupViewModelBase> bindingSet)
        {
            //Things marked as 'SymbolGroup' are the parts of the <include/> that identify a particular symbol group.

            //SymbolGroup - FindAndAddSymbolTree - symbol group name 
            var headerNameView = view.FindViewById<TextView>(Resource.Id.headerNameTextView);
            // The name's font family switches with IsExpanded, marking open groups without a
            // separate indicator.
            bindingSet
                .BindText(headerNameView, model => model.Name)
                .BindIsSelectedFontFamily(headerNameView, vm => vm.IsExpanded);

            //SymbolGroup - FindAndAddSymbolTree - symbol group check box
            var headerRadioButton = view.FindViewById<CheckBox>(Resource.Id.headerCheckBox);
            // The checkbox mirrors the expanded state rather than any selection of symbols.
            bindingSet
                .BindChecked(headerRadioButton, model => model.IsExpanded);

            //SymbolGroup - FindAndAddSymbolTree - whole widget click area
            bindingSet.BindClickAndEnability(view, model => model.ToggleIsExpandedCommand);

            //Call base bindings last.
            base.CreateBindings(view, bindingSet);
        }
        #endregion
    }
}

/*
 * A row for the flat symbol list that binds the name and description text. It also binds a
 * checkbox to the nested IncludableSymbolViewModel's inclusion state. Each row has two separate
 * tap areas: one runs ToggleIsIncludedCommand and the other runs SelectCommand. Views are looked
 * up through FindViewById each time the properties are read.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class LightSymbolViewHolder : BaseRecyclerViewHolder<ILightSymbolViewModel>
    {
        public LightSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        #region Properties

        private View NavigateToSymbolClickArea => this.FindViewById<View>(Resource.Id.navigateToSymbolClickingView);

        private View CheckBoxClickArea => this.FindViewById<View>(Resource.Id.checkBoxClickArea);

        private TextView SymbolNameTextView => this.FindViewById<TextView>(Resource.Id.symbolNameTextView);

        private TextView SymbolDescriptionTextView => this.FindViewById<TextView>(Resource.Id.symbolDescriptionTextView);

        private CheckBox AddSymbolToCurrentWatchListCheckBox => this.FindViewById<CheckBox>(Resource.Id.addSymbolToCurrentWatchListCheckBox);

        #endregion

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ILightSymbolViewModel>, ILightSymbolViewModel> bindingSet)
        {
            // Base bindings are created before this row's own bindings.
            base.CreateBindings(view, bindingSet);

            //View Bindings
            bindingSet
                .BindText(SymbolNameTextView, model => model.Name)
                .BindText(SymbolDescriptionTextView, model => model.Description)

                .BindChecked(AddSymbolToCurrentWatchListCheckBox, vm => vm.IncludableSymbolViewModel.IsIncluded)
                .BindClickAndEnability(CheckBoxClickArea, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand)

                .BindClickAndEnability(NavigateToSymbolClickArea, vm => vm.SelectCommand);
        }
    }
}

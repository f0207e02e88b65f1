/*
 * Renders a check box tree entry as a single check box bound to ISimpleCheckBoxTreeItemViewModel.
 * The check box's own label shows the title, its checked state follows IsChecked, and its clicks
 * and enabled state are bound to ToggleIsCheckedCommand.
 */
using Android.Widget;
using Core.Container;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding.BindingContext;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    public class SimpleCheckBoxTreeItemView : BindableConstraintView<SimpleCheckBoxTreeItemView, ISimpleCheckBoxTreeItemViewModel>
    {
        public SimpleCheckBoxTreeItemView(Android.Content.Context context) : base(context)
        {
        }

        protected override int LayoutId => Resource.Layout.view_item_simple_checkboxtree;

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.checkBox);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SimpleCheckBoxTreeItemView, ISimpleCheckBoxTreeItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // All three bindings target the same CheckBox, unlike the detailed item, which routes
            // taps through a separate overlay view.
            bindingSet
                .BindText(CheckBox, (vm => vm.Title))
                .BindChecked(CheckBox, (vm => vm.IsChecked))
                .BindClickAndEnability(CheckBox, vm => vm.ToggleIsCheckedCommand);
        }
    }
}

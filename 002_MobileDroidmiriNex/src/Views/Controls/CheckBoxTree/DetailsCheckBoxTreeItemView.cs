/*
 * Renders one check box tree entry with a title and a description, inflated from its layout and
 * bound to IDetailsCheckBoxTreeItemViewModel. The title and description texts and the check box
 * state follow the view model. A separate touch overlay view is bound with BindClickAndEnability
 * to ToggleIsCheckedCommand, so taps on the overlay go through the command.
 */
using Android.Widget;
using Core.Container;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding.BindingContext;
using System.Linq.Expressions;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    public class DetailsCheckBoxTreeItemView : BindableConstraintView<DetailsCheckBoxTreeItemView, IDetailsCheckBoxTreeItemViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_item_details_checkboxtree;

        public DetailsCheckBoxTreeItemView(Android.Content.Context context) : base(context)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DetailsCheckBoxTreeItemView, IDetailsCheckBoxTreeItemViewModel> bindingSet)
        {
            // Base bindings are created first, and this view's bindings are added to the same set.
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(TitleText, (vm => vm.Title))
                .BindText(DescriptionText, (vm => vm.Description))
                .BindChecked(CheckBox, (vm => vm.IsChecked))
                .BindClickAndEnability(TouchOverlay, vm => vm.ToggleIsCheckedCommand);
        }

        /// <summary>
        /// Each child accessor runs FindViewById on every access.
        /// </summary>
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.checkBox);

        private TextView TitleText => FindViewById<TextView>(Resource.Id.titleText);

        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.descriptionText);

        private Android.Views.View TouchOverlay => FindViewById(Resource.Id.touchOverlay);
    }
}

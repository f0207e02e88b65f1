/*
 * Binds a toolbar item view model to an inflated icon button layout. The whole view shows or
 * collapses with the item's visibility, and the inner button takes its click handling, enabled
 * state and background image from the item's command and kind.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class IconButtonView : BindableView<IconButtonView, IToolbarItemViewModel>
    {
        protected override int LayoutId => Resource.Layout.cell_control_icon_button;

        public IconButtonView(Context context) : base(context)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<IconButtonView, IToolbarItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var button = FindViewById<Button>(Resource.Id.toolbar_tab_item_button);
            
            // Visibility is bound on this view rather than on the button, so a hidden item
            // collapses and takes no space.
            bindingSet.BindVisibility(this, vm => vm.IsVisible, TrueToVisibleFalseToGoneConverter.Instance)
                .BindClickAndEnability(button, vm => vm.Command)
                .BindBackgroundResourceId(button, vm => vm.Kind, TabToolbarItemKindToImageConverter.Instance);
        }
    }
}

/*
 * Header row for one drawing in the expandable drawings list: a title, a delete button bound to
 * the remove command, a lock toggle and an expand indicator. The lock and unlock icons both run
 * ToggleLockCommand but have opposite visibility based on IsLocked, so only one shows at a time.
 * Tapping the clickable panel runs ToggleIsExpandedCommand. IsExpanded then selects both the
 * expand icon and its alpha through two converters.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.WeakSubscription;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingView : BaseRecyclerViewHolder<DrawingViewModel>
    {
        public DrawingView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        TextView TitleView => FindViewById<TextView>(Resource.Id.drawingItem_title);
        
        /// <summary>
        /// A panel separate from the delete and lock icons receives the expand or collapse tap.
        /// </summary>
        View ClickableView => FindViewById<View>(Resource.Id.drawingItem_clickablePanel);

        ImageView LockImageView => FindViewById<ImageView>(Resource.Id.drawingItem_lock);
        ImageView UnlockImageView => FindViewById<ImageView>(Resource.Id.drawingItem_unlock);

        ImageView DeleteImageView => FindViewById<ImageView>(Resource.Id.drawingItem_delete);
        ImageView ExpandImageView => FindViewById<ImageView>(Resource.Id.drawingItem_expand);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<DrawingViewModel>, DrawingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The icon and its alpha are separate bindings on the same IsExpanded value, so both
            // update together whenever the row expands or collapses.
            bindingSet
                .BindText(TitleView, vm => vm.Title)
                .BindClickAndEnability(DeleteImageView, vm => vm.RemoveCommand)
                .BindClickAndEnability(LockImageView, vm => vm.ToggleLockCommand)
                .BindVisibility(LockImageView, vm => vm.IsLocked)
                .BindClickAndEnability(UnlockImageView, vm => vm.ToggleLockCommand)
                .BindInvertedVisibility(UnlockImageView, vm => vm.IsLocked)
                .BindClickAndEnability(ClickableView, vm => vm.ToggleIsExpandedCommand)
                .BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance)
                .BindProperty(ExpandImageView, v => v.Alpha, vm => vm.IsExpanded, IsExpandedToOpacityConverter.Instance);
        }
    }
}

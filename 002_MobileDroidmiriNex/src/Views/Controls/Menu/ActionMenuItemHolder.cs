/*
 * Renders one action menu item row. A static factory constructs the holder and calls Initialize.
 * The bindings then fill in the caption and subtitle, hide the subtitle when it has no characters,
 * send row clicks to the item's command, and choose an icon based on the item's concrete interface
 * type.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.Droid.miriNex.Views.Controls.Menu
{
	public class ActionMenuItemHolder : BaseListItemView<ActionMenuItemHolder, IActionMenuItemViewModel>
    {
        /// <summary>
        /// The constructor is private so that rows are created only through CreateAndInitialize,
        /// which runs Initialize before returning the holder.
        /// </summary>
        private ActionMenuItemHolder(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId)
            : base(layoutInflaterHolder, dataContext, parent, templateId)
        {
        }
        
        public static ActionMenuItemHolder CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId = Resource.Layout.action_menu_item)
        {
            var holder = new ActionMenuItemHolder(layoutInflaterHolder, dataContext, parent, templateId);
            holder.Initialize();
            return holder;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActionMenuItemHolder, IActionMenuItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Subtitle visibility follows whether the subtitle text has characters. The click is
            // bound on Content rather than on one of the child views.
            bindingSet
                .BindText(CaptionTextView, vm => vm.Caption)
                .BindText(SubtitleTextView, vm => vm.Subtitle)
                .BindVisibility(SubtitleTextView, vm => vm.Subtitle, subtitle => subtitle.HasChars())
                .BindClick(Content, vm => vm.Command)
                .BindDrawableId(IconImageView, vm => vm, vm =>
                {
                    // Each known menu item interface maps to one drawable. An item matching none
                    // of them throws ArgumentOutOfRangeException during binding.
                    switch(vm)
                    {
                        case IAddFundsMenuItemViewModel _:
                            return Resource.Drawable.ic_plus_circle_outline;
                        case IRemoveFundsMenuItemViewModel _:
                            return Resource.Drawable.ic_minus_circle_outline;
                        case IRestartCopyingMenuItemViewModel _:
                            return Resource.Drawable.ic_back_circle;
                        case ISetEquityStopLossMenuItemViewModel _:
                            return Resource.Drawable.ic_pin;
                        case IStartCopyingMenuItemViewModel _:
                            return Resource.Drawable.ic_check;
                        case IStopCopyingMenuItemViewModel _:
                            return Resource.Drawable.ic_close_solid_circle;
                        default:
                            throw new System.ArgumentOutOfRangeException(nameof(vm));
                    }
                });
        }

        /// <summary>
        /// These properties look up their child view under Content on every access instead of
        /// caching it.
        /// </summary>
        private ImageView IconImageView => Content.FindViewById<ImageView>(Resource.Id.icon_view);

        private TextView CaptionTextView => Content.FindViewById<TextView>(Resource.Id.caption_text_view);
        
        private TextView SubtitleTextView => Content.FindViewById<TextView>(Resource.Id.subtitle_text_view);
    }
}

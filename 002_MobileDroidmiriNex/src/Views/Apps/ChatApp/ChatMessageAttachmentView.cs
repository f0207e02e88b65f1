/*
 * Custom constraint-layout view that shows one chat attachment: its name, an info text, a progress
 * bar, an image preview and a status icon. The view model arrives through the data context, which
 * the message holder sets. Bindings tie each child view to a view model property. A local function
 * maps the attachment status to an icon drawable, and tapping the icon container runs the
 * attachment command.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Chat.Attachments;
using JetBrains.Annotations;
using Mobile.ViewModels.Apps.ChatApp.Attachments;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using AttachmentStatus = Common.Domain.Chat.Attachments.AttachmentStatus;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    /// <summary>
    /// Gives the view a fixed Java class name so XML layouts can inflate it by that name.
    /// </summary>
    [Register("mirinex.ChatMessageAttachmentView")]
    public class ChatMessageAttachmentView : BindableConstraintView<ChatMessageAttachmentView, IChatMessageAttachmentViewModel>
    {
        private TextView AttachmentNameTextView => FindViewById<TextView>(Resource.Id.attachmentNameTextView);
        private TextView AttachmentSizeTextView => FindViewById<TextView>(Resource.Id.attachmentSizeTextView);
        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.attachmentProgressBar);
        private ImageView AttachmentIcon => FindViewById<ImageView>(Resource.Id.attachmentIcon);
        private ImageView ImagePreview => FindViewById<ImageView>(Resource.Id.imagePreview);
        private FrameLayout IconContainer => FindViewById<FrameLayout>(Resource.Id.iconContainer);
        
        protected override int LayoutId => Resource.Layout.chat_message_attachment_view_merge;
        
        /// <summary>
        /// For views created in code; passes no XML attributes.
        /// </summary>
        public ChatMessageAttachmentView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from XML, which passes the layout attributes.
        /// </summary>
        public ChatMessageAttachmentView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<ChatMessageAttachmentView, IChatMessageAttachmentViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The progress bar and the image preview each have their visibility tied to whether
            // their source value is null. The preview's bytes feed both that visibility and the
            // image itself.
            bindingSet
                .BindText(AttachmentNameTextView, vm => vm.Name)
                .BindText(AttachmentSizeTextView, vm => vm.Info)
                .BindProperty(ProgressBar, v => v.Progress, vm => vm.ProgressInPercent)
                .BindVisibility(ProgressBar, vm => vm.ProgressInPercent, NullToGoneNotNullToVisibleConverter.Instance)
                .BindVisibility(ImagePreview, vm => vm.ImagePreviewViewModel.ImagePreview, NullToGoneNotNullToVisibleConverter.Instance)
                .BindImageFromByteArray(ImagePreview, vm => vm.ImagePreviewViewModel.ImagePreview)
                .BindDrawableId(AttachmentIcon, vm => vm.Status.Value, GetDrawableResourceId)
                .BindClick(IconContainer, vm => vm.AttachmentCommand);

            // Initial and None both show the download icon, Downloading shows the close icon, and
            // Downloaded and FailedToDownload share the file image icon. Any other value,
            // including null, yields 0, which is not a valid Android resource id.
            int GetDrawableResourceId(AttachmentStatus? status) =>
                status switch
                {
                    AttachmentStatus.Initial => Resource.Drawable.cloud_download_outline_28,
                    AttachmentStatus.None => Resource.Drawable.cloud_download_outline_28,
                    AttachmentStatus.Downloading => Resource.Drawable.close,
                    AttachmentStatus.Downloaded => Resource.Drawable.file_image_outline_28,
                    AttachmentStatus.FailedToDownload => Resource.Drawable.file_image_outline_28,
                    _ => 0,
                };
        }
    }
}

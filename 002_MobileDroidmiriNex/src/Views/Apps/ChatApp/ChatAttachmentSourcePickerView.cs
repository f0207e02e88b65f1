/*
 * Bottom sheet that offers three attachment sources: a camera photo, a gallery image, or a file.
 * Tapping each container runs the matching view model command. A touch outside the sheet raises
 * the TouchedOutside event, which is bound to the view model's TouchedOutsideCommand. Label texts
 * come from localized strings in Localize, and each view property runs FindViewById again on every
 * access instead of caching the view.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Apps.ChatApp.Attachments;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp
{
    public class ChatAttachmentSourcePickerView : BaseBottomSheetDialogFragment<IDroidChatAttachmentSourcePickerViewModel>
    {
        private TextView AddPhotoTextView => FindViewById<TextView>(Resource.Id.pickAttachmentSourceAddPhotoTextView);
        private TextView AddImageTextView => FindViewById<TextView>(Resource.Id.pickAttachmentSourceAddImageTextView);
        private TextView AddFileTextView => FindViewById<TextView>(Resource.Id.pickAttachmentSourceAddFileTextView);
        private ConstraintLayout AddPhotoContainer => FindViewById<ConstraintLayout>(Resource.Id.pickAttachmentSourceAddPhotoContainer);
        private ConstraintLayout AddImageContainer => FindViewById<ConstraintLayout>(Resource.Id.pickAttachmentSourceAddImageContainer);
        private ConstraintLayout AddFileContainer => FindViewById<ConstraintLayout>(Resource.Id.pickAttachmentSourceAddFileContainer);

        protected override int LayoutId => Resource.Layout.view_pick_attachment_source_bottom_sheet;
        protected override bool IsTouchOutsideCancelable { get; } = true;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseBottomSheetDialogFragment<IDroidChatAttachmentSourcePickerViewModel>, IDroidChatAttachmentSourcePickerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Each container, not its text label, is the click target, so the whole row responds
            // to a tap.
            bindingSet
                .BindClickAndEnability(AddPhotoContainer, vm => vm.TakePhotoCommand)
                .BindClickAndEnability(AddImageContainer, vm => vm.PickImageCommand)
                .BindClickAndEnability(AddFileContainer, vm => vm.PickFileCommand);

            // Binds this view's own event as the binding target, so raising TouchedOutside
            // executes TouchedOutsideCommand.
            bindingSet
                .Bind<ChatAttachmentSourcePickerView>(this)
                .For(v => v.TouchedOutside)
                .To(vm => vm.TouchedOutsideCommand);
        }

        /// <summary>
        /// Bound in CreateBindings and raised only from OnTouchOutsideClick.
        /// </summary>
        public event EventHandler TouchedOutside;

        protected override void OnTouchOutsideClick()
        {
            // The base handling runs before the view model is notified.
            base.OnTouchOutsideClick();

            TouchedOutside.Raise();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            AddPhotoTextView.Text = MobileStrings.AddPhotoCamera;
            AddImageTextView.Text = MobileStrings.AddImageGallery;
            AddFileTextView.Text = MobileStrings.AttachFile;
        }
    }
}

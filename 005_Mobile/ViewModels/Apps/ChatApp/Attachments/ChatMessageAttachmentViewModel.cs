/*
 * Describes one chat file for the view: its name, a size text, whether it is on the device, an
 * image preview, and a command that opens it through the preview service. The file's existence is
 * checked once, at construction, and the status, preview and command's availability are fixed from
 * that single check.
 */
using System;
using System.IO;
using System.Linq;
using Common.Domain.Chat.Attachments;
using Mobile.ViewModels.Apps.ChatApp.Service;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.ChatApp.Attachments
{
    /// <summary>
    /// A message's file: name, size, a picture for images; tapping it opens the file.
    /// </summary>
    public sealed class ChatMessageAttachmentViewModel : ViewModelBase, IChatMessageAttachmentViewModel
    {
        /// <summary>
        /// Extensions are compared after lowercasing, so ".PNG" also counts as an image.
        /// </summary>
        private static readonly string[] _imageExtensions = { ".png", ".jpg", ".jpeg", ".gif", ".bmp", ".webp" };

        public ChatMessageAttachmentViewModel(ChatAttachment attachment, IAttachmentPreviewService previewService)
        {
            Name = attachment.Name;
            Info = FormatSize(attachment.Size);
            // Checked only here. A file that appears or is deleted later does not change this view
            // model.
            bool exists = attachment.FilePath != null && File.Exists(attachment.FilePath);
            // The status is set once to Downloaded or FailedToDownload. Nothing here changes it
            // later.
            Status = new ValueViewModel<AttachmentStatus?>(exists ? AttachmentStatus.Downloaded : AttachmentStatus.FailedToDownload);
            // A null name becomes an empty string, whose empty extension matches no image type.
            bool isImage = _imageExtensions.Contains(Path.GetExtension(attachment.Name ?? string.Empty).ToLowerInvariant());
            // Only existing image files are read, and the whole file is loaded into memory at
            // construction. Everything else gets a preview with null bytes.
            ImagePreviewViewModel = new ChatImagePreviewViewModel(exists && isImage ? File.ReadAllBytes(attachment.FilePath) : null);
            // The command can run only if the file existed at construction.
            AttachmentCommand = new AsyncCommand(() => previewService.PreviewAsync(attachment.FilePath), () => exists);
        }

        public string Name { get; }

        public string Info { get; }

        /// <summary>
        /// There is never any download progress to report here.
        /// </summary>
        public int? ProgressInPercent => null;

        public ChatImagePreviewViewModel ImagePreviewViewModel { get; }

        public ValueViewModel<AttachmentStatus?> Status { get; }

        public IMobileCommand AttachmentCommand { get; }

        private static string FormatSize(long size)
        {
            // Sizes of 1 MiB and up show one decimal in MB, so 1,572,864 bytes reads "1.5 MB".
            // Smaller sizes use whole KB, truncated by integer division, with a floor of 1, so 500
            // bytes reads "1 KB" and 1,048,575 bytes reads "1023 KB".
            return size >= 1024 * 1024 ? $"{size / (1024.0 * 1024):0.0} MB" : $"{Math.Max(1, size / 1024)} KB";
        }
    }
}

/*
 * Copies text by handing it to the clipboard service; exported as one shared instance for
 * ICopyTextToClipboardService.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.TestTools.Clipboard;

namespace Mobile.ViewModels.Services
{
    [Export(typeof(ICopyTextToClipboardService), InstanceKind.SingleInstance)]
    public sealed class CopyTextToClipboardService : ICopyTextToClipboardService
    {
        private readonly IClipboardService _clipboardService;

        public CopyTextToClipboardService(IClipboardService clipboardService)
        {
            _clipboardService = clipboardService;
        }

        public void CopyToClipboard(string text)
        {
            _clipboardService.SetText(text);
        }
    }
}

using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.TestTools.Clipboard
{
    /// <summary>
    /// The app's clipboard for test tool reports: keeps the last copied text and writes it to the log.
    /// </summary>
    [Export(typeof(IClipboardService), InstanceKind.SingleInstance)]
    public sealed class ClipboardService : IClipboardService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ClipboardService));

        public string Text { get; private set; }

        public void SetText(string text)
        {
            Text = text;
            _logger.Info($"Copied {text?.Length ?? 0} characters:\n{text}");
        }
    }
}

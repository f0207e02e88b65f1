using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    /// <summary>
    /// A link in a text: its words and what tapping it does.
    /// </summary>
    public interface IHyperlinkViewModel
    {
        string Title { get; }

        IMobileCommand Command { get; }
    }
}

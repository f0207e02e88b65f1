using Common.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// Whether the soft keyboard is on screen.
    /// </summary>
    public interface ISoftKeyboardIsVisibleValueSource : IValueSource<bool>
    {
    }
}

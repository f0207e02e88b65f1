using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// One row of the symbol's details: a caption and its value.
    /// </summary>
    public interface ISymbolPropertyViewModel
    {
        IValueViewModel<string> Header { get; }

        IValueViewModel<string> ValueSource { get; }
    }
}

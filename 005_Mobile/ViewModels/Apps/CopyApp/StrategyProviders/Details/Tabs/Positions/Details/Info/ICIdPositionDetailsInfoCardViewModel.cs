/*
 * Text-only contract of the info card: every value arrives already formatted as a string, and the
 * Title members give the labels, so the view binds without converters.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.Info
{
    /// <summary>
    /// Identity, size and times of a strategy's position.
    /// </summary>
    public interface ICIdPositionDetailsInfoCardViewModel : INotifyPropertyChanged
    {
        string PositionId { get; }

        string SymbolTitle { get; }

        string SymbolName { get; }

        string CurrentQuantityTitle { get; }

        string CurrentQuantity { get; }

        string CreatedTime { get; }

        string EntryPrice { get; }

        string CurrentDirection { get; }

        string LastModifiedTime { get; }
    }
}

using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// Whether the selected account already copies the strategy; null while not known.
    /// </summary>
    public interface IStrategyAlreadyCopiedValueSource : IValueSource<bool?>
    {
    }
}

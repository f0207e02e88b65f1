namespace Mobile.ViewModels.Base
{
    /// <summary>
    /// A tab that shows a badge (a count) beside its title; null hides the badge.
    /// </summary>
    public interface ITitleAndBadgeProvider : ITitleProvider
    {
        string BadgeText { get; }
    }
}

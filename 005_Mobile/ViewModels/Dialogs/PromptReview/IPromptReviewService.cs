namespace Mobile.ViewModels.Dialogs.PromptReview
{
    /// <summary>
    /// Asks once per run for a review after a trade closed with a profit of at least the build's threshold.
    /// </summary>
    public interface IPromptReviewService
    {
        void OnTradeClosed(decimal profitInUsd);
    }
}

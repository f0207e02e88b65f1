namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public interface IRestartCopyingAllowedByCollateralFlagCalculator
    {
        /// <summary>
        /// False when the follower's collateral is over the limit that still allows a restart.
        /// </summary>
        bool CanRestartCopy(IFollower follower);
    }
}

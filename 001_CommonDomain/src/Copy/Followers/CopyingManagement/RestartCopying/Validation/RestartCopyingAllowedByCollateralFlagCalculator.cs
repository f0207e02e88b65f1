using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    /// <summary>
    /// The copy trading service holds no collateral back from a stopped copying, so any stopped copying it
    /// knows may restart; a running one may not.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IRestartCopyingAllowedByCollateralFlagCalculator))]
    public class RestartCopyingAllowedByCollateralFlagCalculator : IRestartCopyingAllowedByCollateralFlagCalculator
    {
        private readonly FollowerRepository _followerRepository;

        public RestartCopyingAllowedByCollateralFlagCalculator(FollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        public bool CanRestartCopy(IFollower follower)
        {
            return _followerRepository.Find(follower.Id)?.IsStopped == true;
        }
    }
}

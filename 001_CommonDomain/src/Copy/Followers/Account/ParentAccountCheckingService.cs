/*
 * Decides whether a trader account is a follower's parent by comparing trader id, plant id and
 * environment with the follower's stored parent parameters. A follower without parameters never
 * matches.
 */
using Core.Container.Attributes;
using Common.Domain.CId.Account;

namespace Common.Domain.Copy.Followers.Account
{
    [Export(InstanceKind.SingleInstance, typeof(IParentAccountCheckingService))]
    public class ParentAccountCheckingService : IParentAccountCheckingService
    {
        public bool CheckIfAccountIsParentForFollower(ICIdTraderAccount parent, IFollower follower)
        {
            if (follower.ParentAccountParameters == null)
                return false;

            // .Value unwraps the nullable parameters, which the null check above guarantees are
            // present.
            return CheckIfAccountIsMatchingParentParameters(parent, follower.ParentAccountParameters.Value);
        }

        public bool CheckIfAccountIsMatchingParentParameters(ICIdTraderAccount parent, ParentAccountParameters parameters)
        {
            // All three fields must be equal, and any single difference gives false.
            return parent.TraderId == parameters.TraderId &&
                   parent.PlantId == parameters.PlantId &&
                   parent.Environment == parameters.Environment;
        }
    }
}

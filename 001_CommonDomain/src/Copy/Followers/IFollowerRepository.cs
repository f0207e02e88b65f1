/*
 * Exposes the current copyings together with whether they are ready.
 */
using System.Collections.Generic;
using Common.Domain.Application.Ready;

namespace Common.Domain.Copy.Followers
{
    public interface IFollowerRepository : IReadyStatusProvider
    {
        IEnumerable<IFollower> Followers { get; }
    }
}

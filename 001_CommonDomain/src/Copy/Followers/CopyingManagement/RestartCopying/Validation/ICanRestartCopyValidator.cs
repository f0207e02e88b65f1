/*
 * Reports whether a copy may restart and which start rules are violated, raising Updated when that
 * changes; it is disposable.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation
{
    public interface ICanRestartCopyValidator : IDisposable
    {
        bool CanStartCopy { get; }

        IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; }

        event Action Updated;
    }
}

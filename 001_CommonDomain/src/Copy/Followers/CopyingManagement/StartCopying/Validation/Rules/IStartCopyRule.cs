using System;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules
{
    /// <summary>
    /// One condition for starting or restarting a copying; Updated is raised when Result may have
    /// changed.
    /// </summary>
    public interface IStartCopyRule : IDisposable
    {
        StartCopyRuleKind RuleKind { get; }

        RuleResult Result { get; }

        event Action Updated;
    }
}

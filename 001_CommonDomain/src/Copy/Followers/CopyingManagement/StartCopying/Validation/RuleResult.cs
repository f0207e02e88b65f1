namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation
{
    /// <summary>
    /// Outcome of one copying rule; a warning does not block copying, an error or unknown does.
    /// </summary>
    public enum RuleResult
    {
        Valid,
        Warning,
        Error,
        Unknown
    }
}

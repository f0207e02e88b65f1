namespace Common.Domain.Autochartist
{
    /// <summary>
    /// Each target is null when missing; names carry an index, not a percentage.
    /// </summary>
    public interface IFibonacciAutochartistTargets
    {
        // For ascending targets calculation use 161.8%, 261.8%, 423.6%, 685%, 1108.6%
        // For descending targets calculation use 61%, 38.2%, 23.6%, 14.6%
        double? Target3 { get; }
        double? Target5 { get; }
        double? Target6 { get; }
        double? Target7 { get; }
        double? Target10 { get; }
        double? Target12 { get; }
        double? Target16 { get; }
    }
}

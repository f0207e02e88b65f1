namespace Common.Domain.Autochartist
{
    /// <summary>
    /// The targets of a Fibonacci pattern as the server sends them.
    /// </summary>
    public sealed class FibonacciAutochartistTargets : IFibonacciAutochartistTargets
    {
        public double? Target3 { get; init; }

        public double? Target5 { get; init; }

        public double? Target6 { get; init; }

        public double? Target7 { get; init; }

        public double? Target10 { get; init; }

        public double? Target12 { get; init; }

        public double? Target16 { get; init; }
    }
}

namespace Common.Domain.ChartObjects
{
    /// <summary>
    /// A Fibonacci level a new retracement has, and whether it is shown at first.
    /// </summary>
    public readonly struct DefaultFibonacciLevel
    {
        public DefaultFibonacciLevel(double value, bool isEnabled)
        {
            Value = value;
            IsEnabled = isEnabled;
        }

        public double Value { get; }

        public bool IsEnabled { get; }
    }
}

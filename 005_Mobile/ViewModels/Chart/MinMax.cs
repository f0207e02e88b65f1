namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// The lowest and highest value of a series; <see cref="Empty"/> has Min at double.MaxValue so any value widens it.
    /// </summary>
    public readonly struct MinMax
    {
        public static readonly MinMax Empty = new MinMax(double.MaxValue, double.MinValue);

        public MinMax(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Min { get; }

        public double Max { get; }

        public double Delta => Min > Max ? 0 : Max - Min;

        public MinMax Add(double value)
        {
            return new MinMax(value < Min ? value : Min, value > Max ? value : Max);
        }
    }
}

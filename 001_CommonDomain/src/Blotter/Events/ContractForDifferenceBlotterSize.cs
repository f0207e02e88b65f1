namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// Feed size for a CFD trade: a volume and the unit it is measured in.
    /// </summary>
    public sealed class ContractForDifferenceBlotterSize : IBlotterSize
    {
        public ContractForDifferenceBlotterSize(decimal volume, string measurementUnits)
        {
            Volume = volume;
            MeasurementUnits = measurementUnits;
        }

        public string MeasurementUnits { get; }
        public decimal Volume { get; }
    }
}

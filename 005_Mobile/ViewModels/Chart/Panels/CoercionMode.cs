namespace Mobile.ViewModels.Chart.Panels
{
    /// <summary>
    /// How a requested position is kept within the bars: clamped to them, or clamped by index only.
    /// </summary>
    public enum CoercionMode
    {
        StayInMinMax,
        MoveIndex
    }
}

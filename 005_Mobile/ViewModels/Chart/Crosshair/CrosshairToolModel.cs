namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>
    /// The crosshair and, while distance is measured, the second crosshair measured to.
    /// </summary>
    public sealed class CrosshairToolModel
    {
        public CrosshairModel Prime { get; } = new CrosshairModel();

        public CrosshairModel Measure { get; } = new CrosshairModel();
    }
}

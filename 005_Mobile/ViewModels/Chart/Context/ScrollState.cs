namespace Mobile.ViewModels.Chart.Context
{
    public sealed class ScrollState
    {
        /// <summary>The panel being dragged, or null.</summary>
        public IPanelContext ScrollingPanelContext { get; set; }
    }
}

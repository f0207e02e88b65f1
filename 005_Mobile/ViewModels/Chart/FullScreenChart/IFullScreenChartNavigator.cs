namespace Mobile.ViewModels.Chart.FullScreenChart
{
    /// <summary>
    /// Opens a chart on the full screen (the full-screen chart of a symbol overview or a position, say).
    /// </summary>
    public interface IFullScreenChartNavigator
    {
        void Show(IChartViewModel chartViewModel, string symbolName);
    }
}

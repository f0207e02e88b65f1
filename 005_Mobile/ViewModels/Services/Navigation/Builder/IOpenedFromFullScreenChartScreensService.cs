namespace Mobile.ViewModels.Services.Navigation.Builder
{
    /// <summary>
    /// The screens opened from the full-screen chart.
    /// </summary>
    public interface IOpenedFromFullScreenChartScreensService
    {
    }
}

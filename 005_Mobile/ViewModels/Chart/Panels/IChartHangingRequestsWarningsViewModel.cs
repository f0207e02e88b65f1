/*
 * Gives access to the hanging requests warnings meant for the main thread.
 */
namespace Mobile.ViewModels.Chart.Panels
{
    public interface IChartHangingRequestsWarningsViewModel
    {
        IChartHangingRequestsWarningsMainThreadViewModel MainThreadViewModel { get; }
    }
}

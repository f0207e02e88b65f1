/*
 * Reports whether there are hanging requests and offers a command that shows the hanging requests
 * dialog.
 */
using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface IChartHangingRequestsWarningsMainThreadViewModel : INotifyPropertyChanged
    {
        bool HasHangingRequests { get; }

        IMobileCommand ShowHangingRequestsDialogCommand { get; }
    }
}

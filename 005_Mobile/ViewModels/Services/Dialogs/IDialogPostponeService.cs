using System.Threading.Tasks;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogPostponeService
    {
        /// <summary>Completes when a dialog may be shown.</summary>
        Task PostponeFinished();
    }
}

using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// Shows the dialogs that are screens of the back stack and waits for their answer.
    /// </summary>
    public interface IDialogFragmentService
    {
        Task<DialogResult<bool>> ShowModalConfirmation(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

        Task<DialogResult<bool>> ShowModelessConfirmation(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

        Task<ChartTutorialConfirmationResult> ShowChartTutorialConfirmation(IPublicCancellationToken cancellationToken);
    }
}

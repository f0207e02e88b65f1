/*
 * Declares the dialogs that view models can ask for, each returning a task of its result. The last
 * four members match DialogServiceBase's public methods in signature, so a subclass of it
 * implements them.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Commands.CommandViewModel;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;

namespace Mobile.ViewModels.Services.Dialogs
{
    public interface IDialogService
    {
        Task<DialogResult<ChartTutorialConfirmationResult>> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken);

        /// <summary>
        /// displayNameAccessor turns each item into the text shown for it, and preselectedItem
        /// names the item marked at first.
        /// </summary>
        Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor);

        Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options);

        Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items)
            where T : ICommandViewModel;

        /// <summary>True when the user confirmed the new check states.</summary>
        Task<bool> ShowCheckBoxesDialogAsync<T>(Func<string> titleGetter, T[] items)
            where T : ICheckBoxItemViewModel;

        /// <summary>
        /// Both button titles may be omitted; in DialogServiceBase a null positive title becomes
        /// OK, while a null negative title stays null.
        /// </summary>
        Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null);

        Task ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken);

        Task<DialogResult<bool>> ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);

        /// <summary>Like <see cref="ShowModalConfirmationAsync"/>, but a touch outside cancels it.</summary>
        Task<DialogResult<bool>> ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken);
    }
}

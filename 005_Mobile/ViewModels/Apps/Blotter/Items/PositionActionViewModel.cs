/*
 * A labelled action for a position row; whether it shows depends on its command.
 */
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items
{
    public sealed class PositionActionViewModel : ViewModelBase, IPositionActionViewModel
    {
        public PositionActionViewModel(string text, IMobileCommand command)
        {
            Text = text;
            Command = command;
        }

        /// <summary>
        /// Recomputed on each read from CanExecute with a null parameter, so the command must not
        /// be null.
        /// </summary>
        public bool IsVisible => Command.CanExecute(null);

        public string Text { get; }

        public IMobileCommand Command { get; }
    }
}

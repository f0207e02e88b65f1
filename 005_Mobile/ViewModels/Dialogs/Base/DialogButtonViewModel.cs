/*
 * Pairs a button label with a command that runs the given action; both are fixed once built, so a
 * different button needs a new instance.
 */
using System;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    public sealed class DialogButtonViewModel : IDialogButtonViewModel
    {
        public DialogButtonViewModel(string text, Action execute)
        {
            Text = text;
            Command = new MobileCommand(execute);
        }

        public string Text { get; }

        public IMobileCommand Command { get; }
    }
}

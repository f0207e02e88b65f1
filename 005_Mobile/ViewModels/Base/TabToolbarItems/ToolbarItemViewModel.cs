using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// A toolbar button that runs a command; shown while the command can run.
    /// </summary>
    public sealed class ToolbarItemViewModel : ViewModelBase, IToolbarItemViewModel
    {
        public ToolbarItemViewModel(string title, TabToolbarItemKind kind, IMobileCommand command)
        {
            Title = title;
            Kind = kind;
            Command = command;
        }

        public string Title { get; }

        public TabToolbarItemKind Kind { get; }

        public bool IsVisible => Command.CanExecute(null);

        public IMobileCommand Command { get; }
    }
}

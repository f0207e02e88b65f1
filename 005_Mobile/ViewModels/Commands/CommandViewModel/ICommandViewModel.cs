using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Commands.CommandViewModel
{
    /// <summary>
    /// An action offered in a list, with its title.
    /// </summary>
    public interface ICommandViewModel
    {
        string Title { get; }

        IMobileCommand Command { get; }
    }
}

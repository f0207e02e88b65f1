namespace Mobile.ViewModels.Commands.Navigation
{
    /// <summary>
    /// Makes commands that open screens.
    /// </summary>
    public interface INavigationCommandFactory
    {
    }
}

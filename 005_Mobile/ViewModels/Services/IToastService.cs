namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Short messages over the screen that disappear by themselves.
    /// </summary>
    public interface IToastService
    {
    }
}

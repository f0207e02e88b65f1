namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// Which side panels are open in the tablet layout.
    /// </summary>
    public interface ITabletPanelsStateService
    {
    }
}

namespace Mobile.ViewModels.Services.Application
{
    /// <summary>
    /// The memory state of the process, for the memory test tools.
    /// </summary>
    public interface IMemoryStatusService
    {
    }
}

namespace Core.Framework.Extension.Application.Instrumentation
{
    /// <summary>
    /// Identifies the device the app runs on, for logs and crash reports.
    /// </summary>
    public interface IUserMachineIdProvider
    {
        string Id { get; }
    }
}

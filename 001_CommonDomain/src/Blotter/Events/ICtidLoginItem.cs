/*
 * Blotter entry for a login, giving the application, device, city, IP and coordinates it came
 * from.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICtidLoginItem : IBlotterItem
    {
        string Application { get; }
        string Device { get; }
        string City { get; }
        string IpAddress { get; }
        double Latitude { get; }
        double Longitude { get; }
    }
}

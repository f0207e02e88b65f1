/*
 * Immutable feed item for one sign-in; every argument is stored as given, and the base receives
 * the CtidLogin type and a fixed name string.
 */
using System;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// A sign-in to the user's identity in the feed: from which application, device and address.
    /// </summary>
    public class CtidLoginItem : BlotterItemBase, ICtidLoginItem
    {
        public CtidLoginItem(long id, DateTime utcItemTime, string application, string device, string city, string ipAddress, double latitude,
            double longitude)
            : base(id, BlotterItemType.CtidLogin, utcItemTime, "CtidLogin")
        {
            Application = application;
            Device = device;
            City = city;
            IpAddress = ipAddress;
            // Coordinates are stored as passed, with no range check on latitude or longitude.
            Latitude = latitude;
            Longitude = longitude;
        }

        public string Application { get; }

        public string Device { get; }

        public string City { get; }

        public string IpAddress { get; }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}

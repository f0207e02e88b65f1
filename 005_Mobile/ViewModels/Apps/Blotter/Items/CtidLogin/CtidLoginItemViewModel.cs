/*
 * Blotter row for a sign-in event, titled with the localized sign-in time label. The sign-in time
 * text is fixed once at construction from the item's UTC time. The application, device, city, IP
 * address and map point are read from the kept item on each get. The manage-sessions command comes
 * from the caller.
 */
using Common.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.CtidLogin
{
    /// <summary>
    /// A sign-in to the user's identity: where, from what and when.
    /// </summary>
    public sealed class CtidLoginItemViewModel : BlotterItemViewModelBase, ICtidLoginItemViewModel
    {
        private readonly ICtidLoginItem _item;

        public CtidLoginItemViewModel(ICtidLoginItem item, IMobileCommand manageSessionsCommand)
            : base(item, MobileStrings.SignInTime)
        {
            _item = item;
            // Formatted once from the item's UTC time and wrapped for binding.
            SignInTimeViewModel = new ValueViewModel<string>(FormatTime(item.UtcItemTime));
            ManageSessionsCommand = manageSessionsCommand;
        }

        public string Application => _item.Application;

        public string Device => _item.Device;

        public ValueViewModel<string> SignInTimeViewModel { get; }

        public string City => _item.City;

        public string IpAddress => _item.IpAddress;

        /// <summary>
        /// A new MapCoordinate is built on every read from the item's latitude and longitude.
        /// </summary>
        public MapCoordinate Coordinate => new MapCoordinate(_item.Latitude, _item.Longitude);

        public IMobileCommand ManageSessionsCommand { get; }
    }
}

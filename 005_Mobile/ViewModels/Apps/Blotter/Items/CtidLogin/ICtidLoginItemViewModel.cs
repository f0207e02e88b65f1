/*
 * Contract for a sign-in row: application, device, formatted sign-in time, city, IP address, a map
 * coordinate and a command for managing sessions.
 */
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Chart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.CtidLogin
{
    /// <summary>
    /// A sign-in to the user's identity.
    /// </summary>
    public interface ICtidLoginItemViewModel : IBlotterItemViewModel
    {
        string Application { get; }

        string Device { get; }

        ValueViewModel<string> SignInTimeViewModel { get; }

        string City { get; }

        string IpAddress { get; }

        MapCoordinate Coordinate { get; }

        IMobileCommand ManageSessionsCommand { get; }
    }
}

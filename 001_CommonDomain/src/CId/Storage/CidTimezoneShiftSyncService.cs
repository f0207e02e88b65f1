using System;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Storage
{
    /// <summary>
    /// Shows the user's times in the time zone shift the profile keeps: the profile's shift is applied at each sign-in,
    /// a shift the user chooses is saved in the profile, and after a sign-out times show in the device's time zone.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICidTimezoneShiftSyncService))]
    public sealed class CidTimezoneShiftSyncService : ICidTimezoneShiftSyncService
    {
        private readonly ICIdMainConnectionManager _connectionManager;
        private readonly ICidProfileUpdateService _profileUpdateService;
        private readonly UserTimeService _userTimeService;

        public CidTimezoneShiftSyncService(ICIdMainConnectionManager connectionManager, ICidProfileUpdateService profileUpdateService, UserTimeService userTimeService)
        {
            _connectionManager = connectionManager;
            _profileUpdateService = profileUpdateService;
            _userTimeService = userTimeService;
        }

        public void Start()
        {
            _connectionManager.Connected += OnSignedIn;
            _connectionManager.NotReady += OnNotReady;
            _userTimeService.UserTimeOffsetChanged += OnUserTimeOffsetChanged;
            OnSignedIn();
        }

        private void OnSignedIn()
        {
            _userTimeService.TimezoneShift = _connectionManager.LoggedInUser?.TimezoneShift;
        }

        private void OnNotReady()
        {
            if (_connectionManager.LoggedInUser == null)
            {
                _userTimeService.TimezoneShift = null;
            }
        }

        private void OnUserTimeOffsetChanged()
        {
            ICIdUserProfile user = _connectionManager.LoggedInUser;
            TimeSpan? shift = _userTimeService.TimezoneShift;
            if (user != null && shift.HasValue && shift != user.TimezoneShift)
            {
                _profileUpdateService.SaveUserTimezoneShiftAsync(shift.Value, PublicCancellationToken.None);
            }
        }
    }
}

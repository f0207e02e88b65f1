/*
 * Offers the partnership request and reports its progress through Description and IsIBRequestSent.
 * When the panel is shown, the constructor starts a server check without awaiting it; a pending
 * review marks the request as sent. RequestCommand can run only while no request is sent or in
 * flight, and its can-execute state is re-raised after those flags change. Errors from either
 * server call become the description text.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    /// <summary>
    /// The request to become a partner (introducing broker), for users who are not one yet; a request the server is
    /// reviewing shows as sent.
    /// </summary>
    public sealed class BecomePartnerViewModel : ViewModelBase
    {
        private readonly PartnerProgramService _partnerProgramService;
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Default text, replaced later by a status line or an exception message.
        /// </summary>
        private string _description = "Become a partner to get a reward for the trading of the users you bring.";
        private bool _isIBRequestSent;
        private bool _isRequesting;

        public BecomePartnerViewModel(PartnerProgramService partnerProgramService, bool isVisible, IAnalyticService analyticService)
        {
            _partnerProgramService = partnerProgramService;
            _analyticService = analyticService;
            IsVisible = isVisible;
            // The predicate reads the fields directly, so every change to them needs the
            // RaiseCanExecuteChanged calls made below.
            RequestCommand = new AsyncCommand(RequestAsync, () => !_isIBRequestSent && !_isRequesting);
            if (isVisible)
            {
                // Not awaited; ShowReviewAsync catches its own exceptions into Description. A
                // hidden panel never queries the server.
                _ = ShowReviewAsync();
            }
        }

        public bool IsVisible { get; }

        public string Description
        {
            get => _description;
            private set => SetProperty(ref _description, value);
        }

        /// <summary>True once the request went out or failed; the description then tells which.</summary>
        public bool IsIBRequestSent
        {
            get => _isIBRequestSent;
            private set => SetProperty(ref _isIBRequestSent, value);
        }

        public IMobileCommand RequestCommand { get; }

        private async Task ShowReviewAsync()
        {
            try
            {
                if (await _partnerProgramService.IsRequestUnderReviewAsync())
                {
                    Description = "Your request is being reviewed.";
                    IsIBRequestSent = true;
                    ((AsyncCommand)RequestCommand).RaiseCanExecuteChanged();
                }
            }
            catch (Exception exception)
            {
                // A failed check only changes the text; the command stays available for a new
                // request.
                Description = exception.Message;
            }
        }

        private async Task RequestAsync()
        {
            // Blocks the predicate for the whole duration of the server call.
            _isRequesting = true;
            try
            {
                await _partnerProgramService.RequestPartnershipAsync();
                _analyticService.Track(new PartnerRequestSentEvent());
                Description = "Your request has been sent.";
                IsIBRequestSent = true;
            }
            catch (Exception exception)
            {
                // On failure IsIBRequestSent stays false, so after the finally block the command
                // is enabled again for a retry.
                Description = exception.Message;
            }
            finally
            {
                // Runs on success and failure alike, clearing the in-flight flag before re-raising
                // can-execute.
                _isRequesting = false;
                ((AsyncCommand)RequestCommand).RaiseCanExecuteChanged();
            }
        }
    }
}

/*
 * Fetches the live funds page address through the injected delegate and publishes it in a value
 * view model the view binds to. LoadIfNeeded is fire-and-forget. A flag stops overlapping
 * requests, and a held address stops any further request. A failed or thrown attempt leaves the
 * value null, so the next call tries again.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.CId.Configurations;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    /// <summary>
    /// The broker's web page for a live account's deposit or withdrawal; its address is asked for once.
    /// </summary>
    public sealed class FundsManagementLiveViewModel : ViewModelBase, IFundsManagementLiveViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FundsManagementLiveViewModel));

        /// <summary>
        /// Called with no cancellation; the tabs pass the URL service's live deposit or withdrawal
        /// method here.
        /// </summary>
        private readonly Func<IPublicCancellationToken, Task<GetUrlActionResult>> _getUrl;
        private bool _isLoading;

        public FundsManagementLiveViewModel(Func<IPublicCancellationToken, Task<GetUrlActionResult>> getUrl)
        {
            _getUrl = getUrl;
        }

        public ValueViewModel<string> FundsManagementUrlViewModel { get; } = new ValueViewModel<string>(null);

        public async void LoadIfNeeded()
        {
            // Example: while a first call awaits, a second call sees _isLoading and returns; once
            // Value is set, every later call returns here.
            if (_isLoading || FundsManagementUrlViewModel.Value != null)
            {
                return;
            }

            _isLoading = true;
            try
            {
                GetUrlActionResult result = await _getUrl(PublicCancellationToken.None);
                if (result.Succeed)
                {
                    FundsManagementUrlViewModel.Value = result.Url;
                }
                else
                {
                    _logger.Info($"No funds management page: {result.Error}");
                }
            }
            catch (Exception e)
            {
                // The method is async void, so an exception that escaped here would reach no
                // caller; it is logged instead.
                _logger.Error(e, "Funds management page address failed");
            }
            finally
            {
                // Cleared in finally so a failed or thrown attempt doesn't block the retry on the
                // next call.
                _isLoading = false;
            }
        }
    }
}

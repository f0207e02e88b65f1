/*
 * An immutable pair of a broker's name and its logo view model, set once in the constructor and
 * only read afterwards.
 */
using Mobile.ViewModels.Accounts.Selector;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// The broker a shared deal names, with its logo.
    /// </summary>
    public sealed class BrokerTitleViewModel : IBrokerTitleViewModel
    {
        /// <summary>
        /// Stores both arguments as given, without checking for null.
        /// </summary>
        public BrokerTitleViewModel(string brokerName, IBrokerLogoViewModel brokerLogoViewModel)
        {
            BrokerName = brokerName;
            BrokerLogoViewModel = brokerLogoViewModel;
        }

        public string BrokerName { get; }

        public IBrokerLogoViewModel BrokerLogoViewModel { get; }
    }
}

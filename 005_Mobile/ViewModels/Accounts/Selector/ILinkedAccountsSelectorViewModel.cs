using System.Collections;
using System.ComponentModel;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// The picker of the trading accounts linked to the signed-in user.
    /// </summary>
    public interface ILinkedAccountsSelectorViewModel : INotifyPropertyChanged
    {
        IEnumerable Accounts { get; }

        /// <summary>Setting it switches the app to that account.</summary>
        object CurrentAccount { get; set; }
    }
}

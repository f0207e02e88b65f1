using System.ComponentModel;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// Who is signed in to the identity service.
    /// </summary>
    public interface ICurrentCIdDetailsViewModel : INotifyPropertyChanged
    {
        string CTraderId { get; }

        string UserName { get; }

        string NavigationHeaderText { get; }
    }
}

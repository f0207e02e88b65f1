/*
 * Maps a sharing status to the fixed English title of its group header.
 */
using Common.Domain.Account;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// The header above the accounts of one sharing status.
    /// </summary>
    public sealed class AccountSharingStatusGroupViewModel : IAccountSharingStatusGroupViewModel
    {
        public AccountSharingStatusGroupViewModel(SharingStatus status)
        {
            Status = status;
        }

        public SharingStatus Status { get; }

        /// <summary>
        /// Any status other than SharedWithMe and SharedByMe, including values not named here,
        /// shows as "My accounts".
        /// </summary>
        public string Title => Status switch
        {
            SharingStatus.SharedWithMe => "Shared with me",
            SharingStatus.SharedByMe => "Shared by me",
            _ => "My accounts"
        };
    }
}

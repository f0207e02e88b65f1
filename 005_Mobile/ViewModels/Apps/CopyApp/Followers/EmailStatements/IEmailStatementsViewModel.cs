using System.Collections.Generic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    /// <summary>
    /// Which copyings send statements by e-mail.
    /// </summary>
    public interface IEmailStatementsViewModel : INavigatableViewModel
    {
        IReadOnlyList<EmailStatementsGroupViewModel> Groups { get; }

        bool IsLoading { get; }
    }
}

using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Grouping
{
    /// <summary>
    /// A parent account of copyings: login, broker details, live or demo.
    /// </summary>
    public interface IParentAccountViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        string Details { get; }

        bool IsLive { get; }
    }
}

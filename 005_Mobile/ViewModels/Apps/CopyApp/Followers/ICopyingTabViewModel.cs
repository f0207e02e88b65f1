using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// The user's copyings, grouped by broker and parent account.
    /// </summary>
    public interface ICopyingTabViewModel : ITabViewModel
    {
        IExpandableCollectionAdapter BrokersExpandableCollection { get; }

        bool IsLoading { get; }
    }
}

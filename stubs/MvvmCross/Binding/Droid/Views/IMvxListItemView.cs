namespace MvvmCross.Binding.Droid.Views;

using Android.Views;
using MvvmCross.Platform.Core;

public interface IMvxListItemView : IDataContextConsumer
{
    /// <summary>
    /// TemplateId is read-only, while Content can be replaced after construction.
    /// </summary>
    int TemplateId { get; }

    View Content { get; set; }
}

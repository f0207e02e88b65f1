namespace MvvmCross.Binding.Droid.Views;

using System.Collections;
using Android.Widget;
using MvvmCross.Binding.Attributes;

public interface IMvxAdapter : ISpinnerAdapter, IListAdapter
{
    /// <summary>
    /// MvxSetToNullAfterBinding makes binding reset this to null when bindings are cleared, so
    /// don't rely on it staying set.
    /// </summary>
    [MvxSetToNullAfterBinding]
    IEnumerable ItemsSource { get; set; }

    int ItemTemplateId { get; set; }

    int DropDownItemTemplateId { get; set; }

    object GetRawItem(int position);

    int GetPosition(object value);
}

/*
 * Pull-to-refresh container that, on each pull, runs RefreshCommand with a null parameter, but
 * only when a command is set and CanExecute(null) returns true.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView;

using System.Windows.Input;
using Android.Content;
using Android.Util;
using AndroidX.SwipeRefreshLayout.Widget;

/// <summary>
/// A pull-to-refresh container whose pull runs a bindable command.
/// </summary>
public class MvxSwipeRefreshLayout : SwipeRefreshLayout
{
    public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        Refresh += (_, _) =>
        {
            if (RefreshCommand?.CanExecute(null) == true)
            {
                RefreshCommand.Execute(null);
            }
        };
    }

    public ICommand RefreshCommand { get; set; }
}

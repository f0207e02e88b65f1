/*
 * Builds an Android View for a dialog view model of any result type, using the given Context.
 */
using Android.Content;
using Android.Views;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public interface ICustomDialogViewFactory
    {
        View CreateView<TResult>(IDialogViewModel<TResult> dialogViewModel, Context context);
    }
}

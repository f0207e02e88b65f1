/*
 * Maps a dialog view model to the Android view that renders it by matching on the view model's
 * interface. A custom color-picker view model gets a CustomColorPickerDialogView, a standard one
 * gets a StandardColorPickerDialogView, and any other type is rejected.
 */
using System;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class CustomDialogViewFactory: ICustomDialogViewFactory
    {
        public View CreateView<TResult>(IDialogViewModel<TResult> dialogViewModel, Context context)
        {
            // Cases are tried in order, so a view model that implements both interfaces gets the
            // custom view.
            switch (dialogViewModel)
            {
                case ICustomColorPickerDialogViewModel _:
                    return new CustomColorPickerDialogView(context);
                
                case IStandardColorPickerDialogViewModel _:
                    return new StandardColorPickerDialogView(context);

                default:
                    // Any other view model type fails at once, and the exception message carries
                    // its runtime type name.
                    throw new ArgumentOutOfRangeException(nameof(dialogViewModel),
                                                          dialogViewModel, $"Unsupported view model type: {dialogViewModel.GetType().ToStringOrNullValue()}");
            }
        }
    }
}

using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class SpinnerAdapterTextConverterExtensions
    {
        /// <summary>
        /// One creator for the drop-down rows and the selected item; the converter gives an item's
        /// text without building its view.
        /// </summary>
        public static void SetItemViewCreator(
            this BindableSpinnerAdapter adapter,
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> creator,
            IValueConverter textConverter)
        {
            adapter.SetItemViewCreator(creator, null, textConverter);
        }

        /// <inheritdoc cref="SetItemViewCreator(BindableSpinnerAdapter, Func{IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView}, IValueConverter)"/>
        public static void SetItemViewCreator(
            this MaterialBindableSpinnerAdapter adapter,
            Func<IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> creator,
            IValueConverter textConverter)
        {
            adapter.SetItemViewCreator(creator, null, textConverter);
        }
    }
}

/*
 * Lets a MaterialBindableSpinnerAdapter show each item as plain text produced by a converter. The
 * same converter is also given to the adapter as its text converter.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class MaterialBindableSpinnerAdapterExtensions
    {
        public static void SetPlainTextItemView<TSourceProperty>(this Mobile.Droid.miriNex.Views.Controls.MaterialBindableSpinnerAdapter adapter, ValueConverter<TSourceProperty, string> valueConverter) {
            adapter.SetItemViewCreator((inflater, dataContext, parent, layoutId) => Mobile.Droid.miriNex.Views.Controls.PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter), textConverter: valueConverter);
        }
    }
}

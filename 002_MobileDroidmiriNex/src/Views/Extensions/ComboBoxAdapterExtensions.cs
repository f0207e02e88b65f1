/*
 * Extensions that give a ComboBoxAdapter its two item-view factories, one for the selected item
 * shown in the closed box and one for dropdown rows. Most overloads register the same kind of
 * view, built the same way, for both. The overload that takes two converters lets the closed box
 * and the dropdown word the same item differently.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class ComboBoxAdapterExtensions
    {
        /// <summary>
        /// The item is passed through unchanged by s =&gt; s, and the converter turns it into text
        /// for both views.
        /// </summary>
        public static void SetPlainTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, ValueConverter<TSourceProperty, string> valueConverter) {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter));

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter));
        }

        /// <summary>
        /// Uses object as the displayed value type, so the expression may return any property.
        /// </summary>
        public static void SetPlainTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, Expression<Func<TSourceProperty, object>> textObtainingExpression) {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression));

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression));
        }

        /// <summary>
        /// Argument order matters: the first converter is used for dropdown rows and the second for
        /// the selected-item view, even though the factories are registered in the opposite order.
        /// </summary>
        public static void SetPlainTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, ValueConverter<TSourceProperty, string> dropDownItemValueConverter, ValueConverter<TSourceProperty, string> selectedItemValueConverter) {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, selectedItemValueConverter));

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) => PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, dropDownItemValueConverter));
        }

        /// <summary>
        /// Restricted to reference-type items; the blurring expression gives each item a bool that
        /// the coloured view receives together with its text.
        /// </summary>
        public static void SetColoredTextItemView<TSourceProperty>(this ComboBoxAdapter adapter, Expression<Func<TSourceProperty, object>> textObtainingExpression, Expression<Func<TSourceProperty, bool>> textBlurringExpression) where TSourceProperty: class {
            adapter.SetSelectedItemViewCreator((inflater, dataContext, parent, layoutId) => ColoredTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression, textBlurringExpression));

            adapter.SetDropdownItemViewCreator((inflater, dataContext, parent, layoutId) => ColoredTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression, textBlurringExpression));
        }
    }
}

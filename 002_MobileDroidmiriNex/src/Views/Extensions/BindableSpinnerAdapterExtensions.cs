/*
 * Extensions that register item-view factories on a BindableSpinnerAdapter. Each factory builds a
 * spinner item view for a given inflater, data context, parent and layout id. The same expression
 * or converter is also passed to the adapter, so the adapter can derive item text the same way the
 * item views do.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls.Spinner;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public static class BindableSpinnerAdapterExtensions
    {
        /// <summary>
        /// Each item view shows the object returned by the expression, so any property type can be
        /// displayed.
        /// </summary>
        public static void SetPlainTextItemView<TSourceProperty>(this BindableSpinnerAdapter adapter, Expression<Func<TSourceProperty, object>> textObtainingExpression)
        {
            adapter.SetItemViewCreator(
                (inflater, dataContext, parent, layoutId) =>
                    Controls.PlainTextSpinnerItemView<TSourceProperty, object>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression),
                textObtainingExpression);
        }

        /// <summary>
        /// T must be a reference type; the blurring expression gives a per-item flag, and the
        /// converter turns the obtained value into the displayed string.
        /// </summary>
        public static void SetColoredTextItemView<T, TSourceProperty>(this BindableSpinnerAdapter adapter, Expression<Func<T, TSourceProperty>> textObtainingExpression, Expression<Func<T,bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter) where T:class
        {
            adapter.SetItemViewCreator(
                (inflater, dataContext, parent, layoutId) => Controls.ColoredTextSpinnerItemView<T, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, textObtainingExpression, textBlurringExpression, converter),
                textObtainingExpression);
        }

        /// <summary>
        /// The item itself is the source, through the identity lambda, and the converter produces
        /// its text; the converter is also handed to the adapter as its text converter.
        /// </summary>
        public static void SetPlainTextItemView<TSourceProperty>(this BindableSpinnerAdapter adapter, ValueConverter<TSourceProperty, string> valueConverter)
        {
            adapter.SetItemViewCreator((inflater, dataContext, parent, layoutId) => Controls.PlainTextSpinnerItemView<TSourceProperty, TSourceProperty>.CreateAndInitialize(inflater, dataContext, parent, layoutId, s => s, valueConverter), textConverter: valueConverter);
        }
    }
}

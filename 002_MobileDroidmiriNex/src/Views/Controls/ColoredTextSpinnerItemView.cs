/*
 * Builds spinner item views whose content TextView shows a value read from each item of type T,
 * optionally turned into a string by a ValueConverter. Its text colour can also switch between the
 * text_black and text_gray colour resources according to a bool read from the same item. The
 * constructor only stores the expressions and converter; CreateBindings later adds them to the
 * fluent binding set.
 */
using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ColoredTextSpinnerItemView<T, TSourceProperty> : BaseListItemView<ColoredTextSpinnerItemView<T, TSourceProperty>, T>
    {
        private readonly Expression<Func<T, TSourceProperty>> _textObtainingExpression;
        private readonly Expression<Func<T, bool>> _textBlurringExpression;
        private readonly ValueConverter<TSourceProperty, string> _converter;

        /// <summary>
        /// Private, so CreateAndInitialize is the only way to get an instance, and Initialize is
        /// called only after these fields are set.
        /// </summary>
        private ColoredTextSpinnerItemView(IMvxLayoutInflaterHolder inflaterHolder, object dataContext, ViewGroup parent, int templateId, Expression<Func<T, TSourceProperty>> textObtainingExpression,
            Expression<Func<T, bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter = null)
            : base(inflaterHolder, dataContext, parent, templateId)
        {
            _textObtainingExpression = textObtainingExpression;
            _textBlurringExpression = textBlurringExpression;
            _converter = converter;
        }

        public static ColoredTextSpinnerItemView<T, TSourceProperty> CreateAndInitialize(IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression, Expression<Func<T, bool>> textBlurringExpression, ValueConverter<TSourceProperty, string> converter = null)
        {
            var view = new ColoredTextSpinnerItemView<T, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, textBlurringExpression, converter);
            view.Initialize();

            return view;
        }

        protected override void CreateBindings(global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<ColoredTextSpinnerItemView<T, TSourceProperty>, T> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The template's content view is used as the label; the as-cast gives null when that
            // view is not a TextView.
            var textView = Content as TextView;

            bindingSet.BindText(textView, _textObtainingExpression, _converter);

            // Colour binding is optional: with a null blurring expression no colour binding is
            // added and the text keeps the colour set by the template.
            if (_textBlurringExpression != null)
            {
                bindingSet
                    .BindTextColorResourceId(textView, _textBlurringExpression, BoolToResourceConverter.Instance, new BoolToIntConverterValues(Resource.Color.text_black, Resource.Color.text_gray));
            }
        }
    }
}

/*
 * Generic spinner or list row that shows one value of an item of type T as text. The value is
 * picked out by an expression and can optionally be passed through a string converter.
 */
using System;
using System.Linq.Expressions;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Android.Widget;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class PlainTextSpinnerItemView<T, TSourceProperty> : BaseListItemView<PlainTextSpinnerItemView<T, TSourceProperty>, T>
    {
        private readonly ValueConverter<TSourceProperty, string> _converter;
        private readonly Expression<Func<T, TSourceProperty>> _textObtainingExpression;


        /// <summary>
        /// Private, so instances can only be created through CreateAndInitialize.
        /// </summary>
        private PlainTextSpinnerItemView(
            IMvxLayoutInflaterHolder inflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression,
            ValueConverter<TSourceProperty, string> converter = null
        ) : base(inflaterHolder, dataContext, parent, templateId)
        {
            _textObtainingExpression = textObtainingExpression;
            _converter = converter;
        }

        public static PlainTextSpinnerItemView<T, TSourceProperty> CreateAndInitialize(
            IMvxLayoutInflaterHolder layoutInflaterHolder,
            object dataContext,
            ViewGroup parent,
            int templateId,
            Expression<Func<T, TSourceProperty>> textObtainingExpression,
            ValueConverter<TSourceProperty, string> converter = null
        )
        {
            var view = new PlainTextSpinnerItemView<T, TSourceProperty>(layoutInflaterHolder, dataContext, parent, templateId, textObtainingExpression, converter);

            // Initialize runs only after the constructor has stored the expression and the
            // converter, because CreateBindings reads both of them.
            view.Initialize();

            return view;
        }
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PlainTextSpinnerItemView<T, TSourceProperty>, T> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The template's root view has to be a TextView; any other root makes this cast yield
            // null.
            var textView = Content as TextView;

            // The converter may be null, which is the factory's default.
            bindingSet
                .BindText(textView, _textObtainingExpression, _converter);
        }
    }
}

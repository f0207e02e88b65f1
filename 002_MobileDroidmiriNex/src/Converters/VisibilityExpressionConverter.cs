using System;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Checks <see cref="TSourceProperty"/> value and returns <see cref="ViewStates.Gone"/> if convert expression return false or <see cref="ViewStates.Visible"/> if true
    /// </summary>
    public sealed class VisibilityExpressionConverter<TSourceProperty> : ValueConverter<TSourceProperty, ViewStates>
    {
        private readonly Func<TSourceProperty, bool> _convertExpression;
        
        /// <summary>
        /// The expression is stored as given and runs on every conversion.
        /// </summary>
        public VisibilityExpressionConverter(Func<TSourceProperty,bool> convertExpression)
        {
            _convertExpression = convertExpression;
        }
        protected override ViewStates TypedConvert(TSourceProperty value, object parameter)
        {
            // The predicate decides visibility, and ToViewState turns its result into the view
            // state.
            var result = _convertExpression(value);
            return result.ToViewState();
        }
    }
}

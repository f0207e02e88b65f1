/*
 * Retypes a lambda's result to object, so lambdas of any result type share one signature.
 */
using System;
using System.Linq.Expressions;

namespace Core.Framework.Extension.Extensions
{
    public static class ExpressionExtensions
    {
        /// <summary>The same lambda, with its result boxed to object.</summary>
        public static Expression<Func<TSource, object>> ToObjectExpression<TSource, TValue>(this Expression<Func<TSource, TValue>> expression)
        {
            // Value results get boxed: x => x.Count becomes x => (object)x.Count.
            return Expression.Lambda<Func<TSource, object>>(Expression.Convert(expression.Body, typeof(object)), expression.Parameters);
        }
    }
}

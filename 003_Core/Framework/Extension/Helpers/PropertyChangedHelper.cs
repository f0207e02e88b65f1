/*
 * Reads the name of the last member that a selector lambda accesses.
 */
using System;
using System.Linq.Expressions;

namespace Core.Framework.Extension.Helpers
{
    public static class PropertyChangedHelper
    {
        /// <summary>The name of the property the lambda ends in: "Price" for <c>vm =&gt; vm.Order.Price</c>.</summary>
        public static string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> expression)
        {
            Expression body = expression.Body;
            // Object-typed lambdas wrap value results in a single Convert node, the same node
            // ToObjectExpression makes; that one layer is removed here.
            if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert)
            {
                body = unary.Operand;
            }

            // Fields pass here too; a method call such as vm => vm.Get() falls through to the
            // throw.
            if (body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException($"'{expression}' does not end in a property", nameof(expression));
        }
    }
}

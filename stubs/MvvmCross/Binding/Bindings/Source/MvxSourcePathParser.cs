// Stand-in for MvvmCross: reads the source path out of a lambda such as vm => vm.A.B or vm => vm.Errors[name].
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Binding.Bindings.Source
{
    public static class MvxSourcePathParser
    {
        public static IReadOnlyList<MvxSourceStep> Parse(LambdaExpression expression)
        {
            var steps = new List<MvxSourceStep>();
            Expression current = expression.Body;
            while (true)
            {
                current = StripConversions(current);
                switch (current)
                {
                    case ParameterExpression _:
                        steps.Reverse();
                        return steps;
                    case MemberExpression member when member.Expression != null:
                        steps.Add(new MvxSourceStep(member.Member));
                        current = member.Expression;
                        break;
                    case MethodCallExpression call when call.Object != null && call.Method.IsSpecialName && call.Method.Name == "get_Item":
                        object[] indexes = call.Arguments.Select(Evaluate).ToArray();
                        PropertyInfo indexer = call.Method.DeclaringType.GetProperties()
                            .First(p => p.GetMethod == call.Method || p.GetIndexParameters().Length == indexes.Length && p.Name == "Item");
                        steps.Add(new MvxSourceStep(indexer, indexes));
                        current = call.Object;
                        break;
                    default:
                        throw new MvxException("Unsupported binding source expression: {0}", expression);
                }
            }
        }

        public static string TargetName(LambdaExpression expression)
        {
            return StripConversions(expression.Body) is MemberExpression member
                ? member.Member.Name
                : throw new MvxException("Unsupported binding target expression: {0}", expression);
        }

        private static Expression StripConversions(Expression expression)
        {
            while (expression is UnaryExpression unary
                   && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked || unary.NodeType == ExpressionType.TypeAs))
            {
                expression = unary.Operand;
            }

            return expression;
        }

        private static object Evaluate(Expression expression)
        {
            return expression is ConstantExpression constant
                ? constant.Value
                : Expression.Lambda(expression).Compile().DynamicInvoke();
        }
    }
}

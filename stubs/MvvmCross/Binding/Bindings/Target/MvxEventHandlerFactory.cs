// Stand-in for MvvmCross: builds a handler of any event delegate type that runs one action.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace MvvmCross.Binding.Bindings.Target
{
    internal static class MvxEventHandlerFactory
    {
        public static Delegate Create(Type handlerType, Action action)
        {
            ParameterExpression[] parameters = handlerType.GetMethod("Invoke").GetParameters()
                .Select(p => Expression.Parameter(p.ParameterType, p.Name))
                .ToArray();
            return Expression.Lambda(handlerType, Expression.Invoke(Expression.Constant(action)), parameters).Compile();
        }
    }
}

// Stand-in for java.lang.reflect.Method: a managed method.
using System.Reflection;

namespace Java.Lang.Reflect
{
    public sealed class Method : Object
    {
        private readonly MethodInfo _method;

        internal Method(MethodInfo method)
        {
            _method = method;
        }

        public string Name => _method.Name;

        /// <summary>
        /// Results that aren't Java.Lang.Object, such as an int, become null here.
        /// </summary>
        public Object Invoke(Object receiver, params Object[] args) => _method.Invoke(receiver, args) as Object;
    }
}

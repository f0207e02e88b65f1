// Stand-in for android.view.LayoutInflater: builds views from the app's Resources/layout/<name>.xml.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class LayoutInflater : Java.Lang.Object
    {
        /// <summary>
        /// Keys compare case-insensitively, so a tag that differs only in case still inflates here,
        /// where Android's class lookup is case-sensitive.
        /// </summary>
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, XDocument> _documents = new Dictionary<string, XDocument>();
        private static int _indexedAssemblies;

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        protected LayoutInflater(LayoutInflater original, Context newContext)
        {
            Context = newContext;
            Factory = original.Factory;
            Factory2 = original.Factory2;
        }

        protected LayoutInflater(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public interface IFactory : IJavaObject
        {
            View OnCreateView(string name, Context context, IAttributeSet attrs);
        }

        public interface IFactory2 : IFactory
        {
            View OnCreateView(View parent, string name, Context context, IAttributeSet attrs);
        }

        public virtual Context Context { get; }

        public IFactory Factory { get; set; }

        public IFactory2 Factory2
        {
            get => Factory as IFactory2;
            set => Factory = value;
        }

        public static LayoutInflater From(Context context) =>
            context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater ?? new DeviceLayoutInflater(context);

        internal static LayoutInflater FromDevice(Context context) => new DeviceLayoutInflater(context);

        public virtual LayoutInflater CloneInContext(Context newContext) => new DeviceLayoutInflater(this, newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public virtual View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var file = Device.Table.LayoutFile(resource);
            if (!_documents.TryGetValue(file, out var document))
            {
                document = _documents[file] = XDocument.Load(file);
            }

            return Inflate(document.Root, root, attachToRoot);
        }

        public View CreateView(string name, string prefix, IAttributeSet attrs)
        {
            var type = FindType(prefix + name) ?? throw new InflateException($"Binary XML file: Error inflating class {name}");
            try
            {
                return (View)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { Context, attrs }, null);
            }
            catch (TargetInvocationException e)
            {
                throw new InflateException($"Binary XML file: Error inflating class {name}", e.InnerException);
            }
        }

        protected virtual View OnCreateView(View parent, string name, IAttributeSet attrs) => OnCreateView(name, attrs);

        /// <summary>
        /// Unqualified names try Android.Widget, then Android.Webkit, else Android.Views; Android's
        /// phone inflater also tries android.app before android.view.
        /// </summary>
        protected virtual View OnCreateView(string name, IAttributeSet attrs) =>
            CreateView(name, name.Contains('.') ? null : FindType("Android.Widget." + name) != null ? "Android.Widget." : FindType("Android.Webkit." + name) != null ? "Android.Webkit." : "Android.Views.", attrs);

        private View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                // Only a null root is rejected here; Android also throws when attachToRoot is
                // false, while this stub still adds the children to root.
                InflateChildren(element, root ?? throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true"));
                return root;
            }

            var attrs = new XmlAttributeSet(element);
            var view = CreateViewFromTag(root, element, attrs);
            var layoutParams = root?.GenerateLayoutParams(attrs);
            if (view is ViewGroup group)
            {
                InflateChildren(element, group);
            }

            view.FinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view, layoutParams);
                return root;
            }

            view.LayoutParameters = layoutParams ?? view.LayoutParameters;
            return view;
        }

        private void InflateChildren(XElement element, ViewGroup parent)
        {
            foreach (var child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    // These tags are dropped here; Android uses them to give the parent focus or
                    // to set a keyed tag on it.
                    case "requestFocus":
                    case "tag":
                        break;
                    case "include":
                        var attrs = new XmlAttributeSet(child);
                        var view = Inflate(Device.Table.ReferenceId(attrs.Find("layout")), parent, false);
                        if (attrs.Find("id") is string id)
                        {
                            view.Id = Device.Table.ReferenceId(id);
                        }

                        // Visibility set on the include tag is not applied here, though Android
                        // applies it along with the id and layout size.
                        if (attrs.Find("layout_width") != null)
                        {
                            view.LayoutParameters = parent.GenerateLayoutParams(attrs);
                        }

                        parent.AddView(view);
                        break;
                    default:
                        Inflate(child, parent, true);
                        break;
                }
            }
        }

        private View CreateViewFromTag(View parent, XElement element, IAttributeSet attrs)
        {
            var name = element.Name.LocalName == "view" ? (string)element.Attribute("class") : element.Name.LocalName;
            var context = Context;
            return Factory2?.OnCreateView(parent, name, context, attrs)
                ?? Factory?.OnCreateView(name, context, attrs)
                ?? OnCreateView(parent, name, attrs);
        }

        /// <summary>The Java.Lang.Object type with this full (or [Register]) name, case ignored, in the loaded assemblies and those they reference.</summary>
        internal static Type FindType(string name)
        {
            name = name.Replace("com.google.android.material.", "Google.Android.Material.");
            lock (_types)
            {
                if (!_types.ContainsKey(name))
                {
                    Index();
                }

                if (!_types.ContainsKey(name))
                {
                    foreach (var reference in AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetReferencedAssemblies()).ToArray())
                    {
                        try
                        {
                            Assembly.Load(reference);
                        }
                        catch (Exception)
                        {
                            // a reference that cannot load holds none of the app's views
                        }
                    }

                    Index();
                }

                return _types.TryGetValue(name, out var found) ? found : null;
            }
        }

        private static void Index()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (assemblies.Length == _indexedAssemblies)
            {
                return;
            }

            _indexedAssemblies = assemblies.Length;
            foreach (var type in assemblies.Where(a => !a.IsDynamic).SelectMany(SafeTypes).Where(t => typeof(Java.Lang.Object).IsAssignableFrom(t) && !t.IsGenericTypeDefinition))
            {
                _types.TryAdd(type.FullName.Replace('+', '.'), type);
                if (type.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute register)
                {
                    _types.TryAdd(register.Name.Replace('/', '.'), type);
                }
            }
        }

        internal static IEnumerable<Type> SafeTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        private sealed class DeviceLayoutInflater : LayoutInflater
        {
            public DeviceLayoutInflater(Context context) : base(context)
            {
            }

            public DeviceLayoutInflater(LayoutInflater original, Context newContext) : base(original, newContext)
            {
            }
        }
    }
}

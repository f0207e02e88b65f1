// Stand-in for the attribute set the device's layout inflater reads from a layout element.
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Android.App;

namespace Android.Util
{
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly XAttribute[] _attributes;

        public XmlAttributeSet(XElement element)
        {
            Element = element;
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        public XElement Element { get; }

        public int AttributeCount => _attributes.Length;

        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceUri, string name) => Find(namespaceUri, name)?.Value;

        public string Find(string localName) => _attributes.FirstOrDefault(a => a.Name.LocalName == localName)?.Value;

        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue)
        {
            var id = Device.Table.ReferenceId(GetAttributeValue(namespaceUri, attribute));
            return id != 0 ? id : defaultValue;
        }

        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue)
        {
            var text = Device.Table.Resolve(GetAttributeValue(namespaceUri, attribute), out _);
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue)
        {
            var text = Device.Table.Resolve(GetAttributeValue(namespaceUri, attribute), out _);
            return bool.TryParse(text, out var value) ? value : defaultValue;
        }

        public float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue)
        {
            var text = Device.Table.Resolve(GetAttributeValue(namespaceUri, attribute), out _);
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// A null or empty namespace matches the name in any namespace, and a given namespace falls
        /// back to the unprefixed attribute; Android matches the namespace exactly.
        /// </summary>
        private XAttribute Find(string namespaceUri, string name) =>
            _attributes.FirstOrDefault(a => a.Name.LocalName == name && (string.IsNullOrEmpty(namespaceUri) || a.Name.NamespaceName == namespaceUri))
            ?? (string.IsNullOrEmpty(namespaceUri) ? null : _attributes.FirstOrDefault(a => a.Name.LocalName == name && a.Name.NamespaceName.Length == 0));
    }
}

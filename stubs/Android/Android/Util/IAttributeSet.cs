// Stand-in for android.util.AttributeSet: the attributes of one XML element.
using Android.Runtime;

namespace Android.Util
{
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string GetAttributeName(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceUri, string name);

        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);

        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);

        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);

        float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue);
    }
}

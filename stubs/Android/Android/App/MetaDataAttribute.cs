// Stand-in for the Xamarin.Android [MetaData] manifest attribute.
using System;

namespace Android.App
{
    /// <summary>
    /// This stub allows the attribute on any target. Xamarin.Android limits it to assemblies and
    /// classes, so misplaced uses compile only against this stub.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MetaDataAttribute : Attribute
    {
        public MetaDataAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public string Value { get; set; }

        public string Resource { get; set; }
    }
}

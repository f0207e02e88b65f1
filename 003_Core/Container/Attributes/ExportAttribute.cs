using System;

namespace Core.Container.Attributes
{
    /// <summary>
    /// Marks a class the container registers by itself under the given service types.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(Type serviceType, InstanceKind instanceKind = InstanceKind.SingleInstance)
            : this(instanceKind, (string)null, serviceType)
        {
        }

        public ExportAttribute(InstanceKind instanceKind, params Type[] serviceTypes)
            : this(instanceKind, (string)null, serviceTypes)
        {
        }

        public ExportAttribute(InstanceKind instanceKind, string feature, params Type[] serviceTypes)
        {
            InstanceKind = instanceKind;
            Feature = feature;
            ServiceTypes = serviceTypes ?? Type.EmptyTypes;
        }

        public InstanceKind InstanceKind { get; }

        /// <summary>The feature the class belongs to, if any (for example "Copy").</summary>
        public string Feature { get; }

        public Type[] ServiceTypes { get; }
    }
}

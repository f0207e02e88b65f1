using System;

namespace Core.Framework.Extension.Attributes
{
    /// <summary>
    /// Marks a class whose members are used on the UI thread only.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public sealed class UIThreadZoneAttribute : Attribute
    {
    }
}

// Stand-in for MvvmCross: marks a target property that is set to null when its binding is cleared.
using System;

namespace MvvmCross.Binding.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}

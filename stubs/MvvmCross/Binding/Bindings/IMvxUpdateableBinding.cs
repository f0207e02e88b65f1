// Stand-in for MvvmCross: a binding that follows the data context it is given.
using System;

namespace MvvmCross.Binding.Bindings
{
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { set; }
    }
}

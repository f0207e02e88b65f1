// Stand-in for MvvmCross: holds a given LayoutInflater.
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace MvvmCross.Droid.Views
{
    public class MvxSimpleLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        public MvxSimpleLayoutInflaterHolder(LayoutInflater layoutInflater)
        {
            LayoutInflater = layoutInflater;
        }

        public LayoutInflater LayoutInflater { get; }
    }
}

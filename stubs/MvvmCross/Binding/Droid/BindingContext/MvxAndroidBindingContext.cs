// Stand-in for MvvmCross: a binding context that can inflate layouts through its inflater holder.
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace MvvmCross.Binding.Droid.BindingContext
{
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        public MvxAndroidBindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder, object source = null)
            : base(source)
        {
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; set; }

        public virtual View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToParent)
        {
            // This stub inflates the layout plainly and ignores its binding attributes, unlike
            // MvvmCross, which applies them.
            return LayoutInflaterHolder.LayoutInflater.Inflate(resourceId, viewGroup, attachToParent);
        }
    }
}

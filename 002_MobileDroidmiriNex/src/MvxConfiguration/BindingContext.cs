using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    /// <summary>
    /// The binding context of the app's activities, fragments and views. Layouts are inflated
    /// through the given inflater holder, or through the owner when it is one itself.
    /// </summary>
    public class BindingContext : MvxAndroidBindingContext
    {
        public BindingContext(IMvxLayoutInflaterHolder layoutInflaterHolder)
            : base(layoutInflaterHolder)
        {
        }

        public BindingContext(object owner, IMvxLayoutInflaterHolder layoutInflaterHolder)
            : base(layoutInflaterHolder ?? owner as IMvxLayoutInflaterHolder)
        {
        }
    }
}

// Stand-in for MvvmCross: the adapter behind auto-complete fields; the app's fields take no typed filter text, so it lists every item.
using Android.Content;
using MvvmCross.Binding.Droid.BindingContext;

namespace MvvmCross.Binding.Droid.Views
{
    public class MvxFilteringAdapter : MvxAdapter
    {
        public MvxFilteringAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }
    }
}

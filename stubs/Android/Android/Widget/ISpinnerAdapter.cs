// Stand-in for android.widget.SpinnerAdapter.
using Android.Views;

namespace Android.Widget
{
    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }
}

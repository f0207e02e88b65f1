// Stand-in for com.google.android.material.bottomsheet.BottomSheetDialogFragment: a dialog fragment shown as a sheet.
using AndroidX.Fragment.App;

namespace Google.Android.Material.BottomSheet
{
    public class BottomSheetDialogFragment : DialogFragment
    {
    }
}

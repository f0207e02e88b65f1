// Stand-in for android.text.Editable.
using Java.Lang;

namespace Android.Text
{
    public interface IEditable : ICharSequence
    {
        void Clear();
    }
}

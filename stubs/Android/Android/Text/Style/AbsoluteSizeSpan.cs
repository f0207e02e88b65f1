// Stand-in for android.text.style.AbsoluteSizeSpan.
namespace Android.Text.Style
{
    public class AbsoluteSizeSpan : CharacterStyle
    {
        public AbsoluteSizeSpan(int size)
        {
            Size = size;
        }

        public AbsoluteSizeSpan(int size, bool dip)
        {
            Size = size;
            Dip = dip;
        }

        public int Size { get; }

        public bool Dip { get; }
    }
}

// Stand-in for android.view.ViewGroup.LayoutParams and MarginLayoutParams.
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public partial class ViewGroup
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source) : this(source.Width, source.Height)
            {
            }

            public LayoutParams(Context context, IAttributeSet attrs)
            {
                var xml = attrs as XmlAttributeSet;
                Width = Size(xml?.Find("layout_width"));
                Height = Size(xml?.Find("layout_height"));
            }

            public int Width { get; set; }

            public int Height { get; set; }

            /// <summary>
            /// A missing width or height becomes WrapContent here; Android throws when layout_width
            /// or layout_height is absent.
            /// </summary>
            private static int Size(string text) => text switch
            {
                null or "wrap_content" => WrapContent,
                "match_parent" or "fill_parent" => MatchParent,
                _ => Dimension(text, 0),
            };
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source)
            {
                if (source is MarginLayoutParams margins)
                {
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
                }
            }

            public MarginLayoutParams(Context context, IAttributeSet attrs) : base(context, attrs)
            {
                if (attrs is XmlAttributeSet xml)
                {
                    var all = Dimension(xml.Find("layout_margin"), 0);
                    var horizontal = Dimension(xml.Find("layout_marginHorizontal"), all);
                    var vertical = Dimension(xml.Find("layout_marginVertical"), all);
                    // Start and end margins are always taken as left and right here; Android swaps
                    // them in a right-to-left layout.
                    LeftMargin = Dimension(xml.Find("layout_marginStart") ?? xml.Find("layout_marginLeft"), horizontal);
                    RightMargin = Dimension(xml.Find("layout_marginEnd") ?? xml.Find("layout_marginRight"), horizontal);
                    TopMargin = Dimension(xml.Find("layout_marginTop"), vertical);
                    BottomMargin = Dimension(xml.Find("layout_marginBottom"), vertical);
                }
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }
}

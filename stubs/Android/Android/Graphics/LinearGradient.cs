// Stand-in for android.graphics.LinearGradient: keeps its line, colours and tile mode.
namespace Android.Graphics
{
    public class LinearGradient : Shader
    {
        /// <summary>
        /// Unlike Android, fewer than two colours or a positions array of another length are not
        /// rejected.
        /// </summary>
        public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile)
        {
            Line = new RectF(x0, y0, x1, y1);
            Colors = colors;
            Positions = positions;
            Tile = tile;
        }

        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, TileMode tile)
            : this(x0, y0, x1, y1, new int[] { color0, color1 }, null, tile)
        {
        }

        public RectF Line { get; }

        public int[] Colors { get; }

        public float[] Positions { get; }

        public TileMode Tile { get; }
    }
}

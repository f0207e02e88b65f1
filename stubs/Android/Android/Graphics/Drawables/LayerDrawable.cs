// Stand-in for android.graphics.drawable.LayerDrawable: layers with optional ids.
using System.Linq;

namespace Android.Graphics.Drawables
{
    public class LayerDrawable : Drawable
    {
        private readonly Drawable[] _layers;
        private readonly int[] _ids;

        public LayerDrawable(Drawable[] layers)
        {
            _layers = layers.ToArray();
            _ids = new int[_layers.Length];
        }

        /// <summary>
        /// Unset ids are 0 here, so id 0 matches unset layers; Android's unset id is View.NO_ID.
        /// </summary>
        public void SetId(int index, int id) => _ids[index] = id;

        public bool SetDrawableByLayerId(int id, Drawable drawable)
        {
            var index = System.Array.IndexOf(_ids, id);
            if (index < 0)
            {
                return false;
            }

            _layers[index] = drawable;
            return true;
        }

        public override int IntrinsicWidth => _layers.Select(l => l.IntrinsicWidth).DefaultIfEmpty(-1).Max();

        public override int IntrinsicHeight => _layers.Select(l => l.IntrinsicHeight).DefaultIfEmpty(-1).Max();
    }
}

// Stand-in for android.graphics.drawable.StateListDrawable: keeps a drawable per state set.
using System.Collections.Generic;

namespace Android.Graphics.Drawables
{
    public class StateListDrawable : Drawable
    {
        private readonly List<(int[] States, Drawable Drawable)> _states = new List<(int[], Drawable)>();

        public void AddState(int[] stateSet, Drawable drawable) => _states.Add((stateSet ?? new int[0], drawable));
    }
}

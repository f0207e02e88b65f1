// Stand-in for android.graphics.drawable.StateListDrawable: picks the first state set the current state matches.
using System.Collections.Generic;
using System.Linq;

namespace Android.Graphics.Drawables
{
    public class StateListDrawable : Drawable
    {
        private readonly List<(int[] States, Drawable Drawable)> _states = new List<(int[], Drawable)>();

        public void AddState(int[] stateSet, Drawable drawable) => _states.Add((stateSet ?? new int[0], drawable));

        public Drawable Current => _states.FirstOrDefault(s => s.States.All(x => x > 0 ? State.Contains(x) : !State.Contains(-x))).Drawable;
    }
}

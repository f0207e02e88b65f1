// Stand-in for com.google.android.material.slider.RangeSlider: thumb values in [ValueFrom, ValueTo]; a touch moves
// the nearest thumb to the touched value and tells the change listeners (fromUser = true).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Google.Android.Material.Slider
{
    [Register("com/google/android/material/slider/RangeSlider", DoNotGenerateAcw = true)]
    public class RangeSlider : View
    {
        private readonly List<IBaseOnChangeListener> _listeners = new List<IBaseOnChangeListener>();
        private List<float> _values = new List<float> { 0f };

        public RangeSlider(Context context) : this(context, null)
        {
        }

        public RangeSlider(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RangeSlider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public float ValueFrom { get; set; }

        public float ValueTo { get; set; } = 1f;

        public int ActiveThumbIndex { get; private set; } = -1;

        public IList<Java.Lang.Float> Values
        {
            get => _values.Select(v => new Java.Lang.Float(v)).ToList();
            // Sorts the values but never checks them against ValueFrom, ValueTo or a step size;
            // the Material slider rejects out-of-range values.
            set => _values = value.Select(v => v.Value).OrderBy(v => v).ToList();
        }

        [Register("addOnChangeListener", "(Lcom/google/android/material/slider/BaseOnChangeListener;)V", "")]
        public void AddOnChangeListener(IBaseOnChangeListener listener) => _listeners.Add(listener);

        [Register("removeOnChangeListener", "(Lcom/google/android/material/slider/BaseOnChangeListener;)V", "")]
        public void RemoveOnChangeListener(IBaseOnChangeListener listener) => _listeners.Remove(listener);

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (!Enabled || _values.Count == 0 || Width <= 0)
            {
                return false;
            }

            var fraction = Math.Clamp((e.GetX() - PaddingLeft) / Math.Max(1, Width - PaddingLeft - PaddingRight), 0f, 1f);
            var value = ValueFrom + fraction * (ValueTo - ValueFrom);
            if (e.Action == MotionEventActions.Down)
            {
                ActiveThumbIndex = _values.Select((v, i) => (Distance: Math.Abs(v - value), Index: i)).OrderBy(t => t.Distance).First().Index;
            }

            if (ActiveThumbIndex >= 0 && (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Move))
            {
                var low = ActiveThumbIndex > 0 ? _values[ActiveThumbIndex - 1] : ValueFrom;
                var high = ActiveThumbIndex < _values.Count - 1 ? _values[ActiveThumbIndex + 1] : ValueTo;
                _values[ActiveThumbIndex] = Math.Clamp(value, low, high);
                // Listeners hear every Down and Move event, even when the clamped value did not
                // change, while the Material slider notifies them only when a thumb's value
                // changes.
                foreach (var listener in _listeners.ToArray())
                {
                    listener.OnValueChange(this, _values[ActiveThumbIndex], true);
                }
            }

            return true;
        }

        internal override string DumpText => string.Join(" - ", _values.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture)));
    }
}

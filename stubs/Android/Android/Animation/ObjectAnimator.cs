// Stand-in for android.animation.ObjectAnimator: sets the named property of its target.
using System.Reflection;

namespace Android.Animation
{
    public sealed class ObjectAnimator : ValueAnimator
    {
        private ObjectAnimator(Java.Lang.Object target, string propertyName)
        {
            Target = target;
            PropertyName = propertyName;
        }

        public Java.Lang.Object Target { get; }

        public string PropertyName { get; }

        public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values)
        {
            var animator = new ObjectAnimator(target, propertyName);
            animator.SetIntValues(values);
            return animator;
        }

        public new ObjectAnimator SetDuration(long duration)
        {
            base.SetDuration(duration);
            return this;
        }

        protected override void SetAnimatedValue(int value)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = Target?.GetType(); type != null; type = type.BaseType)
            {
                // The name is joined as given rather than capitalised as on Android, so it must
                // match the member's case. A property setter is the fallback.
                var setter = type.GetMethod("Set" + PropertyName, flags, null, new[] { typeof(int) }, null)
                    ?? type.GetProperty(PropertyName, flags)?.SetMethod;
                if (setter != null)
                {
                    setter.Invoke(Target, new object[] { value });
                    return;
                }
            }
        }
    }
}

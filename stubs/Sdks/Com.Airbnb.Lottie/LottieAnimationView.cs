// Stand-in for Lottie's LottieAnimationView: a plain image view; playing shows the last frame at once.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Com.Airbnb.Lottie
{
    public class LottieAnimationView : ImageView
    {
        public LottieAnimationView(Context context) : base(context)
        {
        }

        public LottieAnimationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public float Progress { get; set; }

        public void SetAnimation(string assetName) => Progress = 0;

        public void PlayAnimation() => Progress = 1;

        public void CancelAnimation()
        {
        }
    }
}

using Android.Content;
using Android.Util;
using Android.Widget;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Views.Main
{
    /// <summary>
    /// The registered Java name lets layouts inflate this view by tag.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.SmallProgressBar")]
    public class SmallProgressBar : FrameLayout
    {
        public SmallProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var inflater = Android.Views.LayoutInflater.From(context);

            inflater.Inflate(LayoutId, this, true);
        }
        
        /// <summary>
        /// Read once per process in the static initialiser, so the spinner colour cannot change
        /// while the app runs.
        /// </summary>
        private static readonly bool _isElronexBuild = DroidBuildConfiguration.Instance.IsElronexBroker;

        /// <summary>
        /// The Elronex broker build gets the blue spinner layout; every other build gets the
        /// orange one.
        /// </summary>
        public static int LayoutId { get; } = _isElronexBuild ? Resource.Layout.small_progress_bar_blue : Resource.Layout.small_progress_bar_orange;
    }
}

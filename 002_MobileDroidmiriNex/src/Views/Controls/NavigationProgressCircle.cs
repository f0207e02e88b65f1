/*
 * A bindable progress indicator whose visibility follows the view model's IsInProgress flag. The
 * binding feeds that flag through a converter into LoaderVisibility. Its setter shows or hides the
 * control, its logo and its progress bar, then starts or clears the logo's rotation. The layout
 * and the progress-bar id both depend on the build's Elronex broker flag, so they always refer to
 * the same layout variant.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Main.Progress;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.NavigationProgressCircle")]
    public class NavigationProgressCircle : BindableView<NavigationProgressCircle, INavigationProgressViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NavigationProgressCircle));
        
        /// <summary>
        /// Set at the end of the constructor, so AnimateLogo does nothing for any call that arrives
        /// before the animation is loaded.
        /// </summary>
        private readonly bool _isInitialized;
        private readonly Animation _logoAnimation;

        /// <summary>
        /// Starts as ViewStates.Visible, the enum's zero value, so the setter ignores a first
        /// assignment of Visible.
        /// </summary>
        private ViewStates _loaderVisibility;

        public NavigationProgressCircle(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _logoAnimation = AnimationUtils.LoadAnimation(context, Resource.Animation.logo_rotate_right);
            _isInitialized = true;

            // Applies the initial state to the children directly, because the setter would skip an
            // unchanged value.
            UpdateChildrenVisibility(LoaderVisibility);
        }

        /// <summary>
        /// Looked up on every access rather than cached, and null when the layout has not been
        /// inflated.
        /// </summary>
        private View Logo => FindViewById(Resource.Id.navigation_progress_logo);

        private View ProgressBar => FindViewById(IsElronexBroker
            ? Resource.Id.navigation_progress_elronex
            : Resource.Id.navigation_progress);

        [UsedImplicitly]
        public ViewStates LoaderVisibility
        {
            get => _loaderVisibility;

            set
            {
                // An unchanged value skips the update, so the animation is not restarted.
                if (_loaderVisibility == value)
                {
                    return;
                }

                _loaderVisibility = value;
                this.Visibility = value;
                UpdateChildrenVisibility(value);
            }
        }

        private static bool IsElronexBroker => DroidBuildConfiguration.Instance.IsElronexBroker;

        protected override int LayoutId
        {
            get
            {
                if (IsElronexBroker)
                {
                    return Resource.Layout.NavigationProgressCircleElronex;
                }

                return Resource.Layout.NavigationProgressCircle;
            }
        }

        private void UpdateChildrenVisibility(ViewStates value)
        {
            // Without the inflated logo there is nothing to update, and no log entry is written.
            if (Logo == null)
            {
                return;
            }

            _logger.Info($"{nameof(NavigationProgressCircle)} visibility set to {value}");

            Logo.Visibility = value;
            ProgressBar.Visibility = value;

            AnimateLogo();
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<NavigationProgressCircle, INavigationProgressViewModel>
                bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Binds the view model's IsInProgress to LoaderVisibility through the converter.
            bindingSet.BindProperty(this, nameof(LoaderVisibility), vm => vm.IsInProgress,
                Converters.TrueToVisibleFalseToGoneConverter.Instance, null, ViewStates.Visible, MvxBindingMode.Default);
        }

        private void AnimateLogo()
        {
            if (!_isInitialized || Logo == null)
            {
                return;
            }

            // Restarts the rotation whenever the logo is visible; any other state stops it.
            if (Logo.Visibility == ViewStates.Visible)
            {
                Logo.StartAnimation(_logoAnimation);
                return;
            }

            Logo.ClearAnimation();
        }
    }
}

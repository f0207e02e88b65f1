/*
 * Full-screen progress overlay bound to an IFullScreenProgressViewModel. The whole view shows a
 * shade, and inside it a logo and a progress bar follow a separate loader flag. The constructor
 * caches both children and the logo animation, then hides the loader. Each later LoaderVisibility
 * change updates both children and starts or stops the logo animation. The layout is chosen from a
 * build-configuration flag.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Common.Domain.Application.Configuration;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Progress;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.ProgressCircle")]
    public class ProgressCircle : BindableView<ProgressCircle, IFullScreenProgressViewModel>
    {
        /// <summary>
        /// Readonly fields are still unset while the base constructor runs, so this flag stays
        /// false until the constructor body finishes and blocks any animation before then.
        /// </summary>
        private readonly bool _isInitialized;
        private readonly View _logo;
        private readonly Animation _logoAnimation;
        private readonly View _progressBar;
        private ViewStates _loaderVisibility;


        public ProgressCircle(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _logo = FindViewById(Resource.Id.Loader_Logo);
            _progressBar = FindViewById(Resource.Id.Loader_ProgressBar);

            _logoAnimation = AnimationUtils.LoadAnimation(context, Resource.Animation.logo_animation);

            _isInitialized = true;
            
            // default(ViewStates) is Visible, so assigning Gone here is a real change that passes
            // the setter's equality check and hides both children at construction.
            LoaderVisibility = ViewStates.Gone;
        }


        public ViewStates LoaderVisibility
        {
            [UsedImplicitly]
            get => _loaderVisibility;
            set
            {
                // Equal values return early, so the logo animation is not restarted when the
                // binding repeats the same state.
                if (_loaderVisibility == value)
                {
                    return;
                }

                _loaderVisibility = value;
                
                UpdateChildrenVisibility(value);
            }
        }


        private static bool IsElronexBroker => DroidBuildConfiguration.Instance.IsElronexBroker;
        
        /// <summary>
        /// Picks one of two layouts from the build-configuration broker flag; the constructor looks
        /// up the same Loader ids in either one.
        /// </summary>
        protected override int LayoutId
        {
            get => IsElronexBroker 
                ? Resource.Layout.ProgressCircle 
                : Resource.Layout.ProgressCircle_TradeCompany;
        }


        private void UpdateChildrenVisibility(ViewStates value)
        {
            if (_logo == null)
            {
                return;
            }

            _logo.Visibility = value;
            _progressBar.Visibility = value;

            AnimateLogo();
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProgressCircle, IFullScreenProgressViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // When the shade is hidden, the whole view becomes Invisible rather than Gone, so it
            // keeps its layout space.
            bindingSet
                .BindVisibility(this, vm => vm.IsShadeVisible, visibilityWhenFalse: ViewStates.Invisible);

            // Bound by property name: the converter maps true to Visible and false to Gone, with
            // Gone as the fallback.
            bindingSet
                .BindProperty(this, "LoaderVisibility", vm => vm.IsLoaderVisible, TrueToVisibleFalseToGoneConverter.Instance, null, ViewStates.Gone);
        }


        private void AnimateLogo()
        {
            if (!_isInitialized || _logo == null)
            {
                return;
            }

            // The animation follows the logo visibility that was just set, so hiding the logo also
            // clears any running animation.
            if (_logo.Visibility == ViewStates.Visible)
            {
                _logo.StartAnimation(_logoAnimation);
            }
            else
            {
                _logo.ClearAnimation();
            }
        }
    }
}

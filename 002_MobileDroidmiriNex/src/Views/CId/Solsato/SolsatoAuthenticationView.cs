/*
 * Shows a timed splash and then animates it into either the login form or the sign-up form,
 * depending on IsLoginView. Prebind copies the initial IsLoginView and gives each child form its
 * own view model before CreateBindings connects the language control, the form switch and the logo
 * tap. OnLayoutCreated shifts the logo for the status bar. OnLayoutResume then either waits three
 * seconds and plays the full entrance sequence, or, once the static flag is set, jumps straight to
 * the final state. Every animator started here is kept in one list so it can be cancelled on pause
 * and disposed when the view is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Animation;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.View.Animation;
using Core.Framework.Extension;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.CId.Solsato;
using Mobile.ViewModels.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Views.CId.Solsato
{
    public class SolsatoAuthenticationView : BaseFullScreenFragment<SolsatoAuthenticationViewModel>
    {
        /// <summary>
        /// Base top margin for the logo; OnLayoutCreated converts it with ToPixels and subtracts
        /// the status bar height.
        /// </summary>
        private const int UnadjustedLogoImageTopMargin = 229;
        /// <summary>
        /// Static, so it is shared by every instance of this fragment in the process; once true,
        /// later resumes skip the delay and IsLoginView changes start animating form switches.
        /// </summary>
        private static bool _isAnimatedAlready;
        private bool _isLoginView;
        /// <summary>
        /// Collects each animator started by this view so OnPause can cancel and OnDestroyView can
        /// dispose them.
        /// </summary>
        private readonly List<ViewPropertyAnimator> _animators = new List<ViewPropertyAnimator>();

        /// <summary>
        /// Supplies the screen width in pixels, used as the off-screen starting offset for the form
        /// slide-in.
        /// </summary>
        private readonly Lazy<IDeviceMetricsProvider> _deviceMetricsLazy =
            new Lazy<IDeviceMetricsProvider>(Core.Framework.Extension.Application.Resolver.Instance.Resolve<IDeviceMetricsProvider>());

        /// <summary>
        /// These view properties repeat the FindViewById lookup on every access.
        /// </summary>
        private ImageView LogoImage => FindViewById<ImageView>(Resource.Id.LogoImage);
        private FrameLayout SplashBottomBlock => FindViewById<FrameLayout>(Resource.Id.splashBottomBlockSpace);
        private ImageView TextUnderLogo => FindViewById<ImageView>(Resource.Id.textUnderLogo);
        private TextView BestPlatformTextView => FindViewById<TextView>(Resource.Id.bestPlatform);
        private TextView LowestCommissionsTextView => FindViewById<TextView>(Resource.Id.lowestCommissions);
        private TextView TightestSpreadsTextView => FindViewById<TextView>(Resource.Id.tightestSpreads);
        private SolsatoCIdCreateAccountView SignUpFormLayout => FindViewById<SolsatoCIdCreateAccountView>(Resource.Id.solsatoCIdCreateAccountViewForm);
        private SolsatoCIdLoginView LoginFormLayout => FindViewById<SolsatoCIdLoginView>(Resource.Id.solsatoCIdLoginViewForm);
        private SelectLanguageControl SelectLanguageControl => FindViewById<SelectLanguageControl>(Resource.Id.selectLanguageContainer);
        protected override int LayoutId => Resource.Layout.control_solsato_authentication;
        public override InflatePriority InflatePriority => InflatePriority.High;

        /// <summary>
        /// Set from Prebind and from the view-model binding; an equal value returns early, so no
        /// form switch is replayed.
        /// </summary>
        [UsedImplicitly]
        public bool IsLoginView
        {
            get => _isLoginView;
            set
            {
                if (_isLoginView == value)
                {
                    return;
                }

                _isLoginView = value;

                // Before the first entrance sequence has run, the value is only stored, and
                // OnLayoutResume later slides in whichever form it selects.
                if (!_isAnimatedAlready)
                {
                    return;
                }

                SwitchForms();
            }
        }

        /// <summary>
        /// Both properties follow IsLoginView; the cast to View gives both branches of each
        /// conditional the same type.
        /// </summary>
        private View CurrentFormLayout => IsLoginView ? LoginFormLayout : (View)SignUpFormLayout;
        private View FormLayoutToHide => IsLoginView ? SignUpFormLayout : (View)LoginFormLayout;

        /// <summary>
        /// Hides the other form, then shows the selected one, each with its own 100 ms fade.
        /// </summary>
        private void SwitchForms()
        {
            ChangeVisibilityWithAnimation(FormLayoutToHide, ViewStates.Gone);
            ChangeVisibilityWithAnimation(CurrentFormLayout, ViewStates.Visible);
        }

        private void ChangeVisibilityWithAnimation(View form, ViewStates viewStates)
        {
            if (form == null)
            {
                return;
            }

            // The alpha target is 1 when viewStates.ToBoolean() is true and 0 otherwise;
            // Visibility is assigned in the start action, when the fade begins.
            AddToAnimators(form.Animate().SetDuration(100).Alpha(viewStates.ToBoolean() ? 1 : 0).WithStartAction(() =>
            {
                form.Visibility = viewStates;
            }));
        }

        /// <summary>
        /// Runs before bindings exist, so CurrentFormLayout already picks the right form at the
        /// first resume.
        /// </summary>
        public override BindMode Prebind(SolsatoAuthenticationViewModel viewModel)
        {
            IsLoginView = viewModel.IsLoginView;
            SignUpFormLayout.DataContext = viewModel.SolsatoCIdCreateAccountViewModel;
            LoginFormLayout.DataContext = viewModel.SolsatoCIdLoginViewModel;

            return BindMode.Async;
        }

        private void SetupCurrentFormLayoutVisible()
        {
            // Places the form one full screen width to the right so ShowContentWithAnimation can
            // slide TranslationX back to 0.
            CurrentFormLayout.TranslationX = _deviceMetricsLazy.Value.WidthPixels;
            CurrentFormLayout.Visibility = ViewStates.Visible;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<SolsatoAuthenticationViewModel>, SolsatoAuthenticationViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The language selector takes its data context from the create-account view model even
            // while the login form is showing.
            bindingSet.BindDataContext(SelectLanguageControl, vm => vm.SolsatoCIdCreateAccountViewModel.SelectLanguageControlViewModel);
            bindingSet.BindProperty(this, v => v.IsLoginView, vm => vm.IsLoginView);

            bindingSet.BindClickAndEnability(LogoImage, vm => vm.SolsatoCIdLoginViewModel.TroubleshootingClickCommand);
        }

        /// <summary>
        /// async void: the three-second delay lets the splash content stay on screen before the
        /// forms appear.
        /// </summary>
        protected override async void OnLayoutResume()
        {
            base.OnLayoutResume();

            if (_isAnimatedAlready)
            {
                HideSplashScreenContentWithAnimation(0);
                ShowContentWithAnimation(0);
            }
            else
            {
                await Task.Delay(TimeSpan.FromSeconds(3));

                // The view may have been torn down during the delay; in that case the flag stays
                // false, and the next resume plays the full sequence again.
                if (!IsLayoutInflated)
                {
                    return;
                }

                HideSplashScreenContentWithAnimation(300);
                ShowContentWithAnimation(400);
                _isAnimatedAlready = true;
            }
        }

        /// <summary>
        /// With duration 0 the subtitle delay is also 0, so everything snaps to its end state; with
        /// 400 the subtitles wait 150 ms each.
        /// </summary>
        private void ShowContentWithAnimation(int duration)
        {
            SetupCurrentFormLayoutVisible();
            StartLogoAnimation(duration, duration == 0 ? 0 : 150);
            AddToAnimators(CurrentFormLayout.Animate().TranslationX(0).SetDuration(duration).SetInterpolator(new AccelerateDecelerateInterpolator()));
            AddToAnimators(SelectLanguageControl.Animate().Alpha(1).SetDuration(duration).SetInterpolator(new AccelerateDecelerateInterpolator()));
        }

        private void HideSplashScreenContentWithAnimation(int duration)
        {
            AddToAnimators(TextUnderLogo.Animate().Alpha(0).SetDuration(duration));
            AddToAnimators(SplashBottomBlock.Animate().Alpha(0).SetDuration(duration));
        }

        /// <summary>
        /// Moves the logo to Y = 78.ToPixels(), then chains the three subtitle fades to alpha 0.56,
        /// each started from the previous end action. With 400/150, the logo ends at 400 ms and the
        /// subtitles end at about 950, 1500 and 2050 ms.
        /// </summary>
        private void StartLogoAnimation(int duration = 400, int delay = 150)
        {
            var logoSubtitleAnimator = CreateLogoSubtitleAnimator(duration, delay);

            AddToAnimators(LogoImage.Animate().SetDuration(duration).Y(78.ToPixels().ToFloat()).SetInterpolator(new AccelerateDecelerateInterpolator()).WithEndAction(() =>
            {
                // End actions can fire after the view is gone, so each step checks before touching
                // the views.
                if (IsViewDestroyed || !IsLayoutInflated || View == null)
                {
                    return;
                }

                logoSubtitleAnimator(BestPlatformTextView, new AccelerateDecelerateInterpolator(), () =>
                {
                    if (IsViewDestroyed)
                    {
                        return;
                    }

                    logoSubtitleAnimator(LowestCommissionsTextView, new AccelerateDecelerateInterpolator(), () =>
                    {
                        if (IsViewDestroyed)
                        {
                            return;
                        }

                        // Control points (0,0) and (1,1) make this cubic curve a linear
                        // interpolator.
                        logoSubtitleAnimator(TightestSpreadsTextView, PathInterpolatorCompat.Create(0f, 0f, 1f, 1f), null);
                    });
                });
            }));
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The top of the visible display frame is taken as the status bar height. For example,
            // with a converted margin of 600 px and a 63 px bar, the margin becomes 537.
            var rect = new Android.Graphics.Rect();
            Activity.Window.DecorView.GetWindowVisibleDisplayFrame(rect);
            var statusBarHeight = rect.Top;

            ((ViewGroup.MarginLayoutParams)LogoImage.LayoutParameters).TopMargin = Convert.ToInt32(UnadjustedLogoImageTopMargin.ToPixels() - statusBarHeight);
        }

        /// <summary>
        /// Returns a closure that captures duration and delay, so all three subtitles share the
        /// same timing.
        /// </summary>
        private Action<View, IInterpolator, Action> CreateLogoSubtitleAnimator(int duration, int delay)
        {
            return (view, interpolator, endAction) =>
            {
                AddToAnimators(view.Animate()
                    .SetInterpolator(interpolator)
                    .SetStartDelay(delay)
                    .SetDuration(duration)
                    .Alpha(0.56f)
                    .WithEndAction(endAction));
            };
        }

        /// <summary>
        /// Null and already-listed animators are skipped, so the list holds each animator only once
        /// for Cancel and Dispose.
        /// </summary>
        private void AddToAnimators(ViewPropertyAnimator viewPropertyAnimator)
        {
            if (viewPropertyAnimator == null)
            {
                return;
            }

            if (_animators.Contains(viewPropertyAnimator))
            {
                return;
            }

            _animators.Add(viewPropertyAnimator);
        }

        public override void OnPause()
        {
            // Only cancels; the list is kept so the same animators are still disposed in
            // OnDestroyView.
            _animators.ForEach(animator => animator.Cancel());

            base.OnPause();
        }

        public override void OnDestroyView()
        {
            _animators.ForEach(animator => animator.Dispose());
            _animators.Clear();

            base.OnDestroyView();
        }

        protected override void Localize(View view)
        {
            // The subtitles are fixed English strings, not MobileStrings resources.
            BestPlatformTextView.Text = "BEST PLATFORM.";
            TightestSpreadsTextView.Text = "TIGHTEST SPREADS.";
            LowestCommissionsTextView.Text = "LOWEST COMMISSIONS.";
        }
    }
}

/*
 * Shows one tutorial step card, made of text, an optional next button, an optional progress bar
 * and an optional Lottie animation, all driven by an ITutorialStepViewModel. The first binding
 * group pushes text, progress and the HasButton and HasProgressBar flags one way into the views.
 * The second group ties the next button to NextCommand and lets LottieFileName decide which
 * animation plays, whether its view is shown, and, through GuidelineBinding, where the guideline
 * sits.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Com.Airbnb.Lottie;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Tutorial.StepViewModels;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    [Register("mirinex.TutorialStepView")]
    public class TutorialStepView : BindableConstraintView<TutorialStepView, ITutorialStepViewModel>, ITutorialCustomView
    {
        public TutorialStepView(Context context) : base(context)
        {
        }

        public TutorialStepView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => 2131427974;

        private TextView TextView => FindViewById<TextView>(2131233805);
        
        private Button NextButton => FindViewById<Button>(2131233802);
        
        private LottieAnimationView AnimationView => FindViewById<LottieAnimationView>(2131233799);
        
        private ProgressBar ProgressBar => FindViewById<ProgressBar>(2131233803);
        
        private Guideline Guideline => FindViewById<Guideline>(2131233800);
        
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TutorialStepView, ITutorialStepViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(TextView, vm => vm.Text, MvxBindingMode.OneWay)
                .BindText(NextButton, vm => vm.ButtonName, MvxBindingMode.OneWay)

                .BindProgressBarValue(ProgressBar, vm => vm.ProgressBarValue)

                .BindVisibility(NextButton, vm => vm.HasButton)
                .BindVisibility(ProgressBar, vm => vm.HasProgressBar);

            // LottieFileName feeds three targets: the animation itself, the converter that hides
            // the animation view when the name is null or empty, and the guideline binding, whose
            // handling of the value lives in GuidelineBinding.
            bindingSet
                .BindClickAndEnability(NextButton, vm => vm.NextCommand)
                .BindAnimation(AnimationView, vm => vm.LottieFileName)
                .BindVisibility(AnimationView, vm => vm.LottieFileName, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .Bind(Guideline).ForTargetBindingFactory(v => new GuidelineBinding(v)).To(vm => vm.LottieFileName);
        }
    }
}

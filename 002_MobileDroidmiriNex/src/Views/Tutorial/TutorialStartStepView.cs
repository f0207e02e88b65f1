/*
 * Builds the tutorial's opening card, with a start button, an animated arrow, a not-now button and
 * a text line, and ties it to an IStartStepViewModel. Localize fills the two button captions from
 * MobileStrings, and CreateBindings connects the controls to the view model's commands, text and
 * Lottie file name. Each control is looked up with FindViewById on every access rather than stored
 * in a field.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Com.Airbnb.Lottie;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Tutorial.StepViewModels;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Tutorial
{
    [Register("mirinex.TutorialStartStepView")]
    public class TutorialStartStepView : BindableConstraintView<TutorialStartStepView, IStartStepViewModel>, ITutorialCustomView
    {
        public TutorialStartStepView(Context context) : base(context)
        {
        }

        public TutorialStartStepView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => 2131427973;

        private Button StartTutorialButton => FindViewById<Button>(2131233797);

        private LottieAnimationView StartArrowButton => FindViewById<LottieAnimationView>(2131233796);

        private Button NotNowButton => FindViewById<Button>(2131233794);

        private TextView TextView => FindViewById<TextView>(2131233798);
        
        protected override void Localize()
        {
            base.Localize();

            // Only the button captions are set here; the body text comes from the view model
            // through the one-way binding below.
            StartTutorialButton.Text = MobileStrings.StartTutorial;
            NotNowButton.Text = MobileStrings.NotNow;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TutorialStartStepView, IStartStepViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The button and the arrow animation are both bound to StartCommand, so a tap on
            // either one starts the tutorial.
            bindingSet
                .BindClickAndEnability(StartTutorialButton, vm => vm.StartCommand)
                .BindClickAndEnability(StartArrowButton, vm => vm.StartCommand)
                .BindClickAndEnability(NotNowButton, vm => vm.NotNowCommand)
                .BindText(TextView, vm => vm.Text, MvxBindingMode.OneWay)
                .BindAnimation(StartArrowButton, vm => vm.LottieFileName);
        }
    }
}

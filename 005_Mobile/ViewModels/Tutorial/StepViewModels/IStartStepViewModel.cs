using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// The offer to take the tutorial.
    /// </summary>
    public interface IStartStepViewModel : INotifyPropertyChanged
    {
        string Text { get; }

        string LottieFileName { get; }

        IMobileCommand StartCommand { get; }

        IMobileCommand NotNowCommand { get; }
    }
}

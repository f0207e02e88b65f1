using System.ComponentModel;
using Mobile.ViewModels.Tutorial.StepViewModels;

namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// The tutorial over the main screen: the offer to start it, then one step at a time.
    /// </summary>
    public interface ITutorialViewModel : INotifyPropertyChanged
    {
        /// <summary>Null while no step is shown.</summary>
        ITutorialStepViewModel TutorialStepViewModel { get; }

        /// <summary>Null unless the tutorial is being offered.</summary>
        IStartStepViewModel StartStepViewModel { get; }

        /// <summary>True while the tutorial takes the screen's taps.</summary>
        bool HandleEvents { get; }

        bool ShowBalanceLine { get; }
    }
}

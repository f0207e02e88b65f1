using Common.Domain.Tutorial;

namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// One step of the main screen's tutorial: what it points at and what it says.
    /// </summary>
    public sealed class TutorialState
    {
        public TutorialState(TutorialStep tutorialStep, string text)
        {
            TutorialStep = tutorialStep;
            Text = text;
        }

        public TutorialStep TutorialStep { get; }

        public string Text { get; }
    }
}

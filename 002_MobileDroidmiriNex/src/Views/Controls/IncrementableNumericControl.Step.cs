using System;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public partial class IncrementableNumericControl
    {
        private const int TriggersPerStepGrowth = 10;

        /// <summary>
        /// A hold starts at StepSize; every tenth repeat the step grows tenfold, until growing it
        /// would overflow.
        /// </summary>
        private void UpdateCurrentStepIfNeeded()
        {
            if (CurrentStep == 0m)
            {
                CurrentStep = StepSize;
            }

            if (_isCurrentStepOverflow || _triggerCount % TriggersPerStepGrowth != 0)
            {
                return;
            }

            try
            {
                CurrentStep *= 10m;
            }
            catch (OverflowException)
            {
                _isCurrentStepOverflow = true;
            }
        }
    }
}

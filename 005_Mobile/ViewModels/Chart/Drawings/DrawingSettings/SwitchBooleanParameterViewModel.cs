/*
 * A named on/off drawing setting for a switch control; its value is kept here and changed only
 * through SetProperty.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class SwitchBooleanParameterViewModel : DrawingParameterViewModel
    {
        private bool _value;

        public SwitchBooleanParameterViewModel(string name, IChartColorsViewModel colors, bool value) : base(name, colors)
        {
            _value = value;
        }

        public bool Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}

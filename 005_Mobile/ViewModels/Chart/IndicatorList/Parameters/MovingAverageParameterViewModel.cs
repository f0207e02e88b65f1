using System;
using System.Collections.Generic;
using Common.Indicators.Internals;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    /// <summary>
    /// An indicator's moving average kind, picked from all kinds.
    /// </summary>
    public sealed class MovingAverageParameterViewModel : ViewModelBase
    {
        private object _value;

        public MovingAverageParameterViewModel(string friendlyName, MovingAverageType value)
        {
            FriendlyName = friendlyName;
            _value = value;
        }

        public string FriendlyName { get; }

        public IReadOnlyList<MovingAverageType> MovingAverageTypes { get; } = Enum.GetValues<MovingAverageType>();

        /// <summary>The chosen <see cref="MovingAverageType"/>; object because the combo box binds it that way.</summary>
        public object Value
        {
            get => _value;
            set
            {
                if (value is MovingAverageType)
                {
                    SetProperty(ref _value, value);
                }
            }
        }
    }
}

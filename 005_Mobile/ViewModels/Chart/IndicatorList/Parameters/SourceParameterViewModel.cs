/*
 * Holds the chosen source name from a fixed list of names. Value is typed object so a view can
 * bind it. The setter accepts only a string found in Sources and ignores anything else, while the
 * constructor's value is stored as given.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    /// <summary>
    /// The series an indicator is calculated from (close, open, another indicator's line …), picked by name.
    /// </summary>
    public sealed class SourceParameterViewModel : ViewModelBase
    {
        private object _value;

        public SourceParameterViewModel(string friendlyName, IReadOnlyList<string> sources, string value)
        {
            FriendlyName = friendlyName;
            Sources = sources;
            _value = value;
        }

        public string FriendlyName { get; }

        public IReadOnlyList<string> Sources { get; }

        public object Value
        {
            get => _value;
            set
            {
                if (value is string source && Sources.Contains(source))
                {
                    SetProperty(ref _value, value);
                }
            }
        }
    }
}

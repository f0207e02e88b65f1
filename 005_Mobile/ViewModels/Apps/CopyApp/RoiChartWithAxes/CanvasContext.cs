/*
 * Holds the chart's time and value transformations and raises Updated whenever either one is
 * replaced by a different instance. Assigning the same instance again raises nothing, so a change
 * made inside an existing transformation object does not fire Updated.
 */
using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    public sealed class CanvasContext : ICanvasContext
    {
        private IRoiDateTimeTransformation _dateTimeTransformation;
        private IYTransformation _yTransformation;

        public IRoiDateTimeTransformation DateTimeTransformation
        {
            get => _dateTimeTransformation;
            set
            {
                if (ReferenceEquals(_dateTimeTransformation, value))
                {
                    return;
                }

                _dateTimeTransformation = value;
                Updated?.Invoke();
            }
        }

        public IYTransformation YTransformation
        {
            get => _yTransformation;
            set
            {
                if (ReferenceEquals(_yTransformation, value))
                {
                    return;
                }

                _yTransformation = value;
                Updated?.Invoke();
            }
        }

        /// <summary>
        /// Raised after the new value is stored, so handlers already read it through the
        /// properties.
        /// </summary>
        public event Action Updated;
    }
}

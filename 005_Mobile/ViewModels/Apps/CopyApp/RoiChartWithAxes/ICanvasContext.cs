using System;
using Mobile.ViewModels.Chart;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes
{
    /// <summary>
    /// The X and Y mappings a chart's canvas and axes share; raises Updated when either changes.
    /// </summary>
    public interface ICanvasContext
    {
        IRoiDateTimeTransformation DateTimeTransformation { get; set; }

        IYTransformation YTransformation { get; set; }

        event Action Updated;
    }
}

using System;
using Common.Domain.Drawings.Selection;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Drawings
{
    /// <summary>
    /// A drawing on a symbol's chart, read and changed on the main thread.
    /// </summary>
    public interface IMainThreadDrawing
    {
        DrawingType DrawingType { get; }

        string InstanceId { get; }

        /// <summary>
        /// Id of the drawing this one was duplicated from; null otherwise.
        /// </summary>
        string OriginalDrawingId { get; }

        string SymbolName { get; }

        SelectedShape SelectedShape { get; }

        int LineDash { get; set; }

        int LineWidth { get; set; }

        Color Color { get; set; }

        bool IsLocked { get; set; }

        void SetSelectedShapeFromMainThread(SelectedShape selectedShape);

        void SetSelectedShapeFromUiThread(SelectedShape selectedShape);

        void NullifyOriginalDrawingId();

        void RaisePointsUpdatedFromUIThread();

        void RaisePointsUpdatedFromMainThread();

        event Action<IMainThreadDrawing> PointsUpdatedFromMainThread;

        event Action<IMainThreadDrawing> PointsUpdatedFromUiThread;

        /// <summary>
        /// Raised on style or lock changes, which are saved.
        /// </summary>
        event Action<IMainThreadDrawing> SettingsChanged;

        event Action<IMainThreadDrawing> SelectedShapeChangedFromMainThread;

        event Action<IMainThreadDrawing> SelectedShapeUpdatedFromUiThread;
    }
}

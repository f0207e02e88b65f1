using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
    public interface ICopyDrawingSettingsService
    {
        /// <summary>
        /// A new memento with the drawing's style and points and a new instance id.
        /// </summary>
        DrawingMemento CopySettings(IMainThreadDrawing drawing);

        /// <summary>
        /// Like CopySettings, also for a prototype, whose points live only in the drawing.
        /// </summary>
        DrawingMemento CopySettingsAndPoints(IMainThreadDrawing drawing);
    }
}

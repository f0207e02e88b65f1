/*
 * Builds live drawings from mementos and unsaved previews from a drawing type.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
    public interface IDrawingFactory
    {
        IMainThreadDrawing Create(DrawingMemento memento, string originalDrawingId);

        IMainThreadDrawing CreatePrototype(string symbolName, DrawingType drawingType);
    }
}

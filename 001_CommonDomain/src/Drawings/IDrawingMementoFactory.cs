using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
    public interface IDrawingMementoFactory
    {
        /// <summary>
        /// A new memento of the type with a new instance id and default style.
        /// </summary>
        DrawingMemento Create(DrawingType drawingType);
    }
}

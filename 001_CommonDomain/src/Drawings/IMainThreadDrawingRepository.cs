/*
 * Operations on chart drawings: add one, duplicate one, turn a prototype into a drawing, remove
 * one, and drop all prototypes. Items lists the drawings for callers to read.
 */
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Drawings
{
    public interface IMainThreadDrawingRepository
    {
        /// <summary>
        /// Finished drawings followed by the prototype, if any.
        /// </summary>
        IRepositoryItems<IMainThreadDrawing> Items { get; }

        void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart);

        void DuplicateDrawing(string symbolName, string originalDrawingId);

        void CreateDrawingFromPrototype(string prototypeDrawingId);

        void Remove(IMainThreadDrawing drawing);

        void DeleteDrawingPrototypes();
    }
}

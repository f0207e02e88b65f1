/*
 * Selection of one rectangle part, tagging the shared SelectedShape base with a
 * RectangleSelectedShape value.
 */
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings.Rectangle
{
    public sealed class SelectedRectangle : SelectedShape<RectangleSelectedShape>
    {
        public SelectedRectangle(RectangleSelectedShape part) : base(part)
        {
        }
    }
}

/*
 * Selection of one triangle part, tagging the shared SelectedShape base with a
 * TriangleSelectedShape value.
 */
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings.Triangle
{
    public sealed class SelectedTriangle : SelectedShape<TriangleSelectedShape>
    {
        public SelectedTriangle(TriangleSelectedShape part) : base(part)
        {
        }
    }
}

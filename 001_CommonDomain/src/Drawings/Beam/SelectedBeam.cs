/*
 * Selection of one part of a beam, holding which part was picked.
 */
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings.Beam
{
    public sealed class SelectedBeam : SelectedShape<BeamSelectedShape>
    {
        public SelectedBeam(BeamSelectedShape part) : base(part)
        {
        }
    }
}

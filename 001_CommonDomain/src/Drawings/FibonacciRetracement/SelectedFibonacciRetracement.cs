/*
 * Selection of a retracement part, reusing the beam's start, end and frame choices.
 */
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Selection;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    public sealed class SelectedFibonacciRetracement : SelectedShape<BeamSelectedShape>
    {
        public SelectedFibonacciRetracement(BeamSelectedShape part) : base(part)
        {
        }
    }
}

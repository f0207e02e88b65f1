/*
 * Saved state of a Fibonacci retracement: its two anchors, whether prices show, and its levels.
 */
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.FibonacciRetracement
{
    /// <summary>
    /// Saved retracement; a new one starts with the default levels.
    /// </summary>
    public class FibonacciRetracementMemento : DrawingMemento
    {
        public override DrawingType Type => DrawingType.FibonacciRetracement;

        /// <summary>
        /// Prices are shown unless the stored value turns them off.
        /// </summary>
        public bool ShowPrices { get; set; } = true;

        public PointMemento StartPoint { get; set; } = new PointMemento();

        public PointMemento EndPoint { get; set; } = new PointMemento();

        /// <summary>
        /// Filled from a new default level collection; CopySettings replaces it with the source
        /// drawing's levels.
        /// </summary>
        public FibonacciLevelMemento[] Levels { get; set; } = new FibonacciLevelCollectionMemento().Levels;
    }
}

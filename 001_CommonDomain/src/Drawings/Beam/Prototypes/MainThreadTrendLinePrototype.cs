/*
 * Trend-line beam prototype whose constructor adds no logic of its own and passes the symbol name
 * and instance id unchanged to the base constructor.
 */
using Common.Domain.Drawings;

namespace Common.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadTrendLinePrototype : MainThreadBeamPrototypeBase,
        IMainThreadTrendLine
    {
        public MainThreadTrendLinePrototype(
            string symbolName,
            string instanceId)
            : base(symbolName, instanceId)
        {
        }

        /// <summary>
        /// Constant, so every instance reports TrendLine.
        /// </summary>
        public override DrawingType DrawingType { get => DrawingType.TrendLine; }
    }
}

/*
 * Arrow-line beam prototype whose constructor adds no logic of its own and passes the symbol name
 * and instance id unchanged to the base constructor.
 */
using Common.Domain.Drawings;

namespace Common.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadArrowLinePrototype : MainThreadBeamPrototypeBase,
        IMainThreadArrowLine
    {
        public MainThreadArrowLinePrototype(
            string symbolName,
            string instanceId)
            : base(symbolName, instanceId)
        {
        }

        /// <summary>
        /// Constant, so every instance reports ArrowLine.
        /// </summary>
        public override DrawingType DrawingType { get => DrawingType.ArrowLine; }
    }
}

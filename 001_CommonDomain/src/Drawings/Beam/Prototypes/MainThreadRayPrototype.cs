/*
 * Preview of a ray while it is being placed; it reports Ray as its drawing type.
 */
namespace Common.Domain.Drawings.Beam.Prototypes
{
    public class MainThreadRayPrototype : MainThreadBeamPrototypeBase, IMainThreadRay
    {
        public MainThreadRayPrototype(string symbolName, string instanceId) : base(symbolName, instanceId)
        {
        }

        public override DrawingType DrawingType => DrawingType.Ray;
    }
}

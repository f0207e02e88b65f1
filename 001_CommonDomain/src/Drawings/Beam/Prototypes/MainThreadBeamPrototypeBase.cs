/*
 * Base for beam previews not yet saved: start and end are plain points owned by the prototype, not
 * tied to any memento.
 */
namespace Common.Domain.Drawings.Beam.Prototypes
{
    public abstract class MainThreadBeamPrototypeBase : MainThreadDrawingPrototypeBase, IMainThreadBeam
    {
        protected MainThreadBeamPrototypeBase(string symbolName, string instanceId) : base(symbolName, instanceId)
        {
        }

        public IPoint StartPoint { get; } = new Point();

        public IPoint EndPoint { get; } = new Point();
    }
}

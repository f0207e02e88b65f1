/*
 * Rectangle not yet backed by a memento: it carries only a symbol name, an instance id and two
 * free-standing points that start at Point's defaults.
 */
namespace Common.Domain.Drawings.Rectangle
{
    public sealed class MainThreadRectanglePrototype : MainThreadDrawingPrototypeBase, IMainThreadRectangle
    {
        public MainThreadRectanglePrototype(string symbolName, string instanceId) : base(symbolName, instanceId)
        {
        }

        public override DrawingType DrawingType => DrawingType.Rectangle;

        public IPoint StartPoint { get; } = new Point();

        public IPoint EndPoint { get; } = new Point();
    }
}

/*
 * Triangle not yet backed by a memento: only a symbol name, an instance id and three free-standing
 * points that start at Point's defaults.
 */
namespace Common.Domain.Drawings.Triangle
{
    public sealed class MainThreadTrianglePrototype : MainThreadDrawingPrototypeBase, IMainThreadTriangle
    {
        public MainThreadTrianglePrototype(string symbolName, string instanceId) : base(symbolName, instanceId)
        {
        }

        public override DrawingType DrawingType => DrawingType.Triangle;

        public IPoint FirstPoint { get; } = new Point();

        public IPoint SecondPoint { get; } = new Point();

        public IPoint ThirdPoint { get; } = new Point();
    }
}

/*
 * Unsaved channel preview. Its points and distance are plain values with no memento behind them,
 * and setting Distance raises no event.
 */
namespace Common.Domain.Drawings.EquidistantChannel
{
    public sealed class MainThreadEquidistantPriceChannelPrototype : MainThreadDrawingPrototypeBase, IMainThreadEquidistantPriceChannel
    {
        public MainThreadEquidistantPriceChannelPrototype(string symbolName, string instanceId) : base(symbolName, instanceId)
        {
        }

        public override DrawingType DrawingType => DrawingType.EquidistantPriceChannel;

        public IPoint StartPoint { get; } = new Point();

        public IPoint EndPoint { get; } = new Point();

        public double Distance { get; set; }
    }
}

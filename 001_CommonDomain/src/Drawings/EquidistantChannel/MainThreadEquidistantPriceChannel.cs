/*
 * Live price channel that keeps its state in a memento. Its points wrap the memento's own point
 * objects, and a real change to Distance raises a points update.
 */
namespace Common.Domain.Drawings.EquidistantChannel
{
    public sealed class MainThreadEquidistantPriceChannel : MainThreadDrawingBase<EquidistantPriceChannelMemento>, IMainThreadEquidistantPriceChannel
    {
        public MainThreadEquidistantPriceChannel(EquidistantPriceChannelMemento memento, string originalDrawingId) : base(memento, originalDrawingId)
        {
            StartPoint = new PointWithMemento(memento.StartPoint);
            EndPoint = new PointWithMemento(memento.EndPoint);
        }

        public override DrawingType DrawingType => DrawingType.EquidistantPriceChannel;

        public IPoint StartPoint { get; }

        public IPoint EndPoint { get; }

        public double Distance
        {
            get => Memento.Distance;
            set
            {
                // Equal distances return early, so setting the same value raises no event.
                if (Memento.Distance == value)
                    return;
                Memento.Distance = value;
                // Reported as a points update, not a settings change, like the other changes to
                // the channel's geometry.
                RaisePointsUpdatedFromMainThread();
            }
        }
    }
}

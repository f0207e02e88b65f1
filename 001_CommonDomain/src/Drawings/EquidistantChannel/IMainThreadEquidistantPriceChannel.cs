namespace Common.Domain.Drawings.EquidistantChannel
{
    public interface IMainThreadEquidistantPriceChannel : IMainThreadDrawing
    {
        IPoint StartPoint { get; }

        IPoint EndPoint { get; }

        /// <summary>
        /// Price distance of the parallel line from the base line.
        /// </summary>
        double Distance { get; set; }
    }
}

/*
 * Holds the persisted state of an equidistant price channel: two anchor points, a distance and two
 * display flags, with the drawing type fixed.
 */
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings.EquidistantChannel
{
	public class EquidistantPriceChannelMemento : DrawingMemento
	{
		public override DrawingType Type { get; } = DrawingType.EquidistantPriceChannel;

		public PointMemento StartPoint { get; set; } = new PointMemento();
		public PointMemento EndPoint { get; set; } = new PointMemento();

		public double Distance { get; set; }

		public bool ExtendToInfinity { get; set; }
		public bool ShowAngle { get; set; }
	}
}

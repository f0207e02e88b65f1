/*
 * Saved horizontal line: the common drawing fields plus a price, null until set.
 */
using Common.Domain.Drawings;

namespace Common.Domain.Persistence.Drawings
{
    public class HorizontalLineMemento : DrawingMemento
    {
        public override DrawingType Type => DrawingType.HorizontalLine;

        public double? Price { get; set; }
    }
}

/*
 * Saved vertical line: the common drawing fields plus a time, null until set.
 */
using System;
using Common.Domain.Drawings;

namespace Common.Domain.Persistence.Drawings
{
    public class VerticalLineMemento : DrawingMemento
    {
        public override DrawingType Type => DrawingType.VerticalLine;

        public DateTime? DateTime { get; set; }
    }
}

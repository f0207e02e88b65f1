/*
 * One chart point: a price and a time, each null until set.
 */
using System;

namespace Common.Domain.Persistence.Drawings
{
    public class PointMemento
    {
        public double? Price { get; set; }

        public DateTime? DateTime { get; set; }
    }
}

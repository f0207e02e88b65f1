/*
 * Presents a PointMemento as an IPoint, with no copy of its own, so every change to price or time
 * lands in that memento.
 */
using System;
using Common.Domain.Persistence.Drawings;

namespace Common.Domain.Drawings
{
    public class PointWithMemento : IPoint
    {
        private readonly PointMemento _memento;

        public PointWithMemento(PointMemento memento)
        {
            _memento = memento;
        }

        public double? Price
        {
            get => _memento.Price;
            set
            {
                // Skips the write when the memento already holds this price; two nulls compare as
                // equal.
                if (_memento.Price == value) return;
                
                _memento.Price = value;
            }
        }

        public DateTime? DateTime
        {
            get => _memento.DateTime;
            set
            {
                if (_memento.DateTime == value) return;
                
                _memento.DateTime = value;
            }
        }
    }
}

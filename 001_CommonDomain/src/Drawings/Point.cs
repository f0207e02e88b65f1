/*
 * Holds one chart point as a nullable price and time in its own fields, with no memento behind it.
 * Each setter skips the assignment when the value is equal.
 */
using Common.Domain.Persistence.Drawings;
using System;

namespace Common.Domain.Drawings
{
    public class Point : IPoint
    {
        private DateTime? _dateTime;
        private double? _price;

        public Point()
        {
        }

        public Point(double? price, DateTime? dateTime)
        {
            Price = price;
            DateTime = dateTime;
        }

        public double? Price
        {
            get => _price;
            set
            {
                // Nullable equality treats two nulls as equal, so clearing an unset price returns
                // early.
                if (_price == value) return;

                _price = value;
            }
        }

        public DateTime? DateTime
        {
            get => _dateTime;
            set
            {
                if (_dateTime == value) return;

                _dateTime = value;
            }
        }
    }
}

/*
 * Holds the price of a horizontal-line drawing, identifies itself to the base class as that
 * drawing type, and notifies subscribers through PriceChanged only when the price really changes.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings.HorizontalLine
{
    public sealed class HorizontalLinePrototype : MainThreadDrawingPrototypeBase, IHorizontalLine
    {
        #region Private fields

        private double? _price;

        #endregion

        #region Constructors

        public HorizontalLinePrototype(string symbolName, string instanceId) : base(symbolName, instanceId)
        {
        }        

        #endregion

        #region Public properties

        public override DrawingType DrawingType => DrawingType.HorizontalLine;

        public double? Price
        {
            get => _price;
            set
            {
                // Lifted nullable equality treats two nulls as equal, so reassigning the same
                // price or null again returns early and raises no event.
                if (_price == value)
                {
                    return;
                }

                _price = value;
                PriceChanged.Raise();
            }
        }

        #endregion

        #region Public events

        public event Action PriceChanged;

        #endregion
    }
}

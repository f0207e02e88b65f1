/*
 * Describes a vertical-line drawing prototype with an optional date-time, built on the main-thread
 * drawing prototype base.
 */
using System;

namespace Common.Domain.Drawings.VerticalLine
{
    public sealed class VerticalLinePrototype : MainThreadDrawingPrototypeBase, IVerticalLine
    {
        /// <summary>
        /// Stays null until a caller assigns a date-time.
        /// </summary>
        public DateTime? DateTime { get; set; }
        public override DrawingType DrawingType => DrawingType.VerticalLine;

        public VerticalLinePrototype(string symbolName, string instanceId) : base(symbolName, instanceId) { }
    }
}

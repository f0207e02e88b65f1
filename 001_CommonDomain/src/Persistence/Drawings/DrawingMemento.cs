/*
 * Base for saved drawings: identity, symbol, line style, colour and lock state, with defaults for
 * a new drawing.
 */
using System;
using Common.Domain.Drawings;
using Color = Core.Framework.Extension.System.Color;

namespace Common.Domain.Persistence.Drawings
{
    /// <summary>
    /// Saved state common to every drawing.
    /// </summary>
    public abstract class DrawingMemento
    {
        public abstract DrawingType Type { get; }

        /// <summary>
        /// Each new memento gets its own GUID string; deserializing or mapping overwrites it with
        /// the saved id.
        /// </summary>
        public string InstanceId { get; set; } = Guid.NewGuid().ToString();

        public string SymbolName { get; set; }

        public int LineDash { get; set; }

        public int LineWidth { get; set; } = 1;

        public Color Color { get; set; } = Chart.ChartConstants.DefaultDrawingColor;

        public bool IsLocked { get; set; }
    }
}

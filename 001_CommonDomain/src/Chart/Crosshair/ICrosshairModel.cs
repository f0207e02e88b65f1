using System;

namespace Common.Domain.Chart.Crosshair
{
    /// <summary>
    /// Crosshair position given by bar index and price on one panel.
    /// </summary>
    public interface ICrosshairModel
    {
        bool IsActive { get; }

        int XIndex { get; }

        double Price { get; }

        string PanelId { get; }

        /// <summary>
        /// One call sets all values so deserialization restores them together.
        /// </summary>
        void Update(int xIndex, double price, string panelId); // Cannot be "SetAt" since this is also used in deserialization

        event Action Updated; // Custom event since Price and XIndex changes very often, AbstractEvent doesn't work

        /// <summary>
        /// Clears the active state; IsActive becomes false.
        /// </summary>
        void Deactivate();
    }
}

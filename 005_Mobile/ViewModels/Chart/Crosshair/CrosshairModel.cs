using System;

namespace Mobile.ViewModels.Chart.Crosshair
{
    /// <summary>
    /// Where one crosshair points: the panel, the bar index and the price; tells its listeners on every change.
    /// </summary>
    public sealed class CrosshairModel
    {
        public bool IsActive { get; private set; }

        public int PanelId { get; private set; }

        public int XIndex { get; private set; }

        public double Price { get; private set; }

        public event Action Updated;

        public void Update(int panelId, int xIndex, double price)
        {
            IsActive = true;
            PanelId = panelId;
            XIndex = xIndex;
            Price = price;
            Updated?.Invoke();
        }

        public void Deactivate()
        {
            if (!IsActive)
            {
                return;
            }

            IsActive = false;
            Updated?.Invoke();
        }
    }
}

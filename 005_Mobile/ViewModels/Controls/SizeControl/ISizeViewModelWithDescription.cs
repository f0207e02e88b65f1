using System.ComponentModel;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// A size control with its name and what kind of size it takes (lots, units, stake). The views
    /// take <see cref="Apps.TradeApp.Orders.Controls.LabelSize.ISizeViewModelWithDescription"/>.
    /// </summary>
    public interface ISizeViewModelWithDescription : INotifyPropertyChanged
    {
        ISizeViewModel SizeViewModel { get; }

        string SizeName { get; }

        string SizeKindDescription { get; }
    }
}

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    /// <summary>
    /// A size control with its header, as the size control with header binds it.
    /// </summary>
    public interface ISizeViewModelWithDescription : Mobile.ViewModels.Controls.SizeControl.ISizeViewModelWithDescription
    {
    }
}

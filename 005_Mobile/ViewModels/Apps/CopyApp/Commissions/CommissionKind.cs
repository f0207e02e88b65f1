namespace Mobile.ViewModels.Apps.CopyApp.Commissions
{
    /// <summary>
    /// Who a commission of a copied position goes to.
    /// </summary>
    public enum CommissionKind
    {
        Broker,
        Mirroring,
        Partner
    }
}

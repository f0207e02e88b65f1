namespace Mobile.ViewModels.CreateAccount
{
    /// <summary>
    /// A row of the broker picker: a broker, a group title or a separator.
    /// </summary>
    public interface IBrokerSelectorViewModel
    {
    }
}

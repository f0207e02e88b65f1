namespace Mobile.ViewModels.Controls.ActionBar
{
    /// <summary>
    /// The state of the connection to the server as a screen reports it.
    /// </summary>
    public enum ConnectionStatusType
    {
        ConnectedOk,
        ConnectionProblems,
        OldVersion
    }
}

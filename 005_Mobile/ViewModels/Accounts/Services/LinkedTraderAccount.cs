namespace Mobile.ViewModels.Accounts.Services
{
    /// <summary>
    /// A trading account linked to the signed-in user, as the server describes it.
    /// </summary>
    public sealed class LinkedTraderAccount
    {
        public long CtidTraderAccountId { get; set; }

        public long TraderLogin { get; set; }

        public string AccountName { get; set; }

        public bool IsLive { get; set; }

        public decimal? Balance { get; set; }

        public string DepositCurrency { get; set; }

        public int Leverage { get; set; }

        public string BrokerName { get; set; }

        public string BrokerTitle { get; set; }

        public string SharedWith { get; set; }
    }
}

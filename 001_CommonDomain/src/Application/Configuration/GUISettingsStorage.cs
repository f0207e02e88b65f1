/*
 * Mutable settings container with public setters. It holds a version string, an integer format
 * number and a broker name. Each other section is kept as an opaque byte array, and nothing in
 * this class reads, checks or decodes their contents, so interpreting the bytes is left to
 * whatever code consumes them.
 */
namespace Common.Domain.Application.Configuration
{
	public class GUISettingsStorage
	{
		public string Version { get; set; }

		public int Format { get; set; }

		public string ImmutableSimplifiedBrokerName { get; set; }

		public byte[] CreateDemoAccount { get; set; }

		public byte[] CreateLiveAccount { get; set; }

		public byte[] Charts { get; set; }

		public byte[] FundsManagement { get; set; }

		public byte[] CTID { get; set; }

		public byte[] Leverages { get; set; }

		public byte[] DepositCurrencies { get; set; }

		public byte[] Language { get; set; }

		public byte[] ProfileManagement { get; set; }

		public byte[] Partners { get; set; }

		public byte[] Jurisdiction { get; set; }

		public byte[] PopularMarketsPerCountry { get; set; }

		public byte[] ContactInformation { get; set; }

		public byte[] LiveDepositCurrencies { get; set; }

		public byte[] DemoDepositCurrencies { get; set; }

		public byte[] BrokerOAuth { get; set; }
	}
}

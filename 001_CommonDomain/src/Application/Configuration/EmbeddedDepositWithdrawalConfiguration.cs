/*
 * Mutable switch for embedded deposit and withdrawal, whose two start URLs may be null.
 */
namespace Common.Domain.Application.Configuration
{
	public class EmbeddedDepositWithdrawalConfiguration
	{
		public bool IsEnabled { get; set; }
		public string? DepositInitialUrl { get; set; }
		public string? WithdrawalInitialUrl { get; set; }
	}
}

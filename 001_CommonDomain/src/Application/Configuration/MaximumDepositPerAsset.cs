/*
 * Immutable pair giving the maximum decimal deposit allowed for one named asset.
 */
namespace Common.Domain.Application.Configuration
{
	public class MaximumDepositPerAsset
	{
		public MaximumDepositPerAsset(string assetName, decimal maximumDeposit)
		{
			AssetName = assetName;
			MaximumDeposit = maximumDeposit;
		}

		public string AssetName { get; }

		public decimal MaximumDeposit { get; }
	}
}

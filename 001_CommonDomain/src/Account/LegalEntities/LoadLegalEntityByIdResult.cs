/*
 * Result of loading a legal entity by id. Success carries the entity and failure carries null. The
 * private constructor limits the possible outcomes to the two factory methods.
 */
using Common.Domain.Promises;

namespace Common.Domain.Account.LegalEntities
{
	public class LoadLegalEntityByIdResult : PromiseResult
	{
		private LoadLegalEntityByIdResult(bool succeed, ILegalEntity legalEntity) : base(succeed)
		{
			LegalEntity = legalEntity;
		}

		public ILegalEntity LegalEntity { get; }

		public static LoadLegalEntityByIdResult CreateSuccess(ILegalEntity legalEntity)
		{
			return new LoadLegalEntityByIdResult(true, legalEntity);
		}

		public static LoadLegalEntityByIdResult CreateFailure()
		{
			return new LoadLegalEntityByIdResult(false, null);
		}
	}
}

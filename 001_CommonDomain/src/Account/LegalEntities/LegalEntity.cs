/*
 * Immutable pair of a legal entity's numeric id and its reporting name.
 */
using Common.Domain.Instrumentation;

namespace Common.Domain.Account.LegalEntities
{
	public class LegalEntity : ILegalEntity
	{
		public long Id { get; }

		public string ReportingName { get; }

		public LegalEntity(long id, string reportingName)
		{
			Id = id;
			ReportingName = reportingName;
		}
	}
}

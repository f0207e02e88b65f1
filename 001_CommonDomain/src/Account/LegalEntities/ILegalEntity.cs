/*
 * A legal entity with an id from IDomainObjectWithId and a reporting name.
 */
using Common.Domain.Instrumentation;

namespace Common.Domain.Account.LegalEntities
{
    public interface ILegalEntity : IDomainObjectWithId
    {
        string ReportingName { get; }
    }
}

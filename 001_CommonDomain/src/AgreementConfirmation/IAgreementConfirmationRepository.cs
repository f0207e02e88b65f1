/*
 * Lists the agreements awaiting confirmation, confirms one asynchronously and cancellably, and
 * exposes a Confirmed event; readiness comes from IReadyStatusProvider.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.AgreementConfirmation
{
	public interface IAgreementConfirmationRepository : IReadyStatusProvider
	{
		IEnumerable<AgreementType> GetAgreementsForConfirmation();
		Task ConfirmAgreementAsync(AgreementType agreementType, IPublicCancellationToken cancellationToken);
		public event Action Confirmed;
	}
}

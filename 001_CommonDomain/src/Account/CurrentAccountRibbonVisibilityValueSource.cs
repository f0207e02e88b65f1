/*
 * Computes whether the current-account ribbon should be shown, as a boolean value source
 * configured for the main thread. The ribbon is hidden only when the current linked account is
 * shared with the logged-in user. The source is invalidated whenever the linked-account value
 * source signals invalidation. Dispose detaches that handler.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection;
using Common.Domain.GuiSettings;
using Common.Domain.Instrumentation;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.GuiSettings.Model;

namespace Common.Domain.Account
{
	[Export(typeof(ICurrentAccountRibbonVisibilityValueSource))]
	public class CurrentAccountRibbonVisibilityValueSource : ValueSource<bool>, ICurrentAccountRibbonVisibilityValueSource
	{
		private readonly ICurrentLinkedAccountProvider _currentLinkedAccountProvider;

		private readonly ISharingStatusDetectionService _sharingStatusDetectionService;

		public CurrentAccountRibbonVisibilityValueSource(ICurrentLinkedAccountProvider currentLinkedAccountProvider, ISharingStatusDetectionService sharingStatusDetectionService): base(ThreadKind.Main) 
		{
			_currentLinkedAccountProvider = currentLinkedAccountProvider;
			_sharingStatusDetectionService = sharingStatusDetectionService;
			// Without this subscription, the source would not be invalidated when the current
			// linked account changes, and the ribbon state would not follow account switches.
			_currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated += Invalidate;
		}

		protected override bool CalculateValue()
		{
			ICIdTraderAccount value = _currentLinkedAccountProvider.CurrentLinkedAccount.Value;
			// With no linked account the result is true. An unshared account, or one shared by the
			// user, also gives true; only SharedWithMe gives false.
			return value == null || _sharingStatusDetectionService.GetStatus(value) != SharingStatus.SharedWithMe;
		}

		/// <summary>
		/// Call this to remove the Invalidated handler; otherwise the linked-account source keeps
		/// referencing this instance through the event.
		/// </summary>
		public void Dispose()
		{
			_currentLinkedAccountProvider.CurrentLinkedAccount.Invalidated -= Invalidate;
		}
	}
}

/*
 * Adapts a plain delegate to IInvalidatedEventListener, running the given action each time
 * OnInvalidated is called.
 */
using System;
using Common.Domain.ValueSources;

namespace Common.Domain.Account
{
	public class InvalidatedEventListener : IInvalidatedEventListener
	{
		private readonly Action _action;

		public InvalidatedEventListener(Action action)
		{
			_action = action;
		}

		public void OnInvalidated()
		{
			_action();
		}
	}
}

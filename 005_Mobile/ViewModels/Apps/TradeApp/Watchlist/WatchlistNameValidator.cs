/*
 * Checks a proposed watchlist name for the input dialog, returning an error text, or null when the
 * name may be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.Watchlist;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    /// <summary>
    /// A watchlist's new name: not empty, and not the name of another of the user's watchlists.
    /// </summary>
    public sealed class WatchlistNameValidator : IInputValidator
    {
        /// <summary>
        /// Enumerated on every check rather than copied, so it reflects the sequence as it is at
        /// that moment.
        /// </summary>
        private readonly IEnumerable<IWatchlistModel> _watchlists;

        public WatchlistNameValidator(IEnumerable<IWatchlistModel> watchlists)
        {
            _watchlists = watchlists;
        }

        public string GetErrorMessage(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "Enter a name for the watchlist.";
            }

            // Only the input is trimmed, and case is ignored: "  forex " clashes with an existing
            // "Forex".
            return _watchlists.Any(w => string.Equals(w.Name, value.Trim(), StringComparison.CurrentCultureIgnoreCase))
                ? "You already have a watchlist with this name."
                : null;
        }
    }
}

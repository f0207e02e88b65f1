/*
 * One timestamped connectivity callback entry; AdditionalInfo defaults to null.
 */
using System;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public record DroidConnectivityCallbackLogRecord(DateTime DateTime, DroidConnectivityCallbackKind Kind, string AdditionalInfo = null);
}

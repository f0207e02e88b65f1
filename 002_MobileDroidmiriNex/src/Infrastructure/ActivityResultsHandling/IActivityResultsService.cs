/*
 * Contract for routing activity results to handlers. A one-time registration returns an int, a
 * range registration returns an IDisposable, and codes can be reserved by start and length. The
 * compiler fills in the caller's name and file.
 */
using System;
using System.Runtime.CompilerServices;

namespace Mobile.Droid.miriNex.Infrastructure.ActivityResultsHandling
{
    public interface IActivityResultsService
    {
        int RegisterOneTimeHandler(IActivityResultsHandler handler, [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "");

        IDisposable RegisterRangeHandler(IActivityResultsHandler handler, int requestCodesStart, int requestCodesEnd, [CallerMemberName] string callerName = "", [CallerFilePath] string callerFilePath = "");

        bool ReserveRequestCodesRange(int requestCodesStart, int length);
    }
}

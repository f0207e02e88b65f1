/*
 * Integer error codes for GUI settings download and blotter connection or request failures; the
 * values are explicit and not contiguous, so compare against these names rather than assume a
 * sequence.
 */
namespace Common.Domain.Application
{
    public static class ApplicationErrorCodes
    {
        public const int CanNotDownloadGuiSettings = 1;
        public const int BlotterConnectionIsNotPossible = 3;
        public const int NoConnectionToBlotter = 5;


        public const int BlotterClientNotAuthenticated = 7;
        public const int BlotterOperationNotAllowed = 8;
        public const int BlotterFilterNotFound = 9;
        public const int BlotterIncorrectParameter = 10;
    }
}

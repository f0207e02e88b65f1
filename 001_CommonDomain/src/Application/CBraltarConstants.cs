/*
 * Holds a shared troubleshooting label string.
 */
namespace Common.Domain.Application
{
    public static class CBraltarConstants
    {
        public const string TroubleshootingInformation = "Troubleshooting information";
    }
}

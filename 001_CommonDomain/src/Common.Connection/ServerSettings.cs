/*
 * Reads the server address from the environment on every access, falling back to defaults when a
 * variable is unset or unusable.
 */
using System;
using System.Globalization;

namespace Common.Connection
{
    /// <summary>
    /// Where the app finds the broker's servers: MIRINEX_SERVER_HOST (default 127.0.0.1) and
    /// MIRINEX_SERVER_PORT (default 5757).
    /// </summary>
    public static class ServerSettings
    {
        public const int DefaultPort = 5757;

        public static string Host
        {
            get
            {
                string host = Environment.GetEnvironmentVariable("MIRINEX_SERVER_HOST");
                // A blank or whitespace-only value falls back to the loopback address; any other
                // value is trimmed.
                return string.IsNullOrWhiteSpace(host) ? "127.0.0.1" : host.Trim();
            }
        }

        public static int Port
        {
            get
            {
                string port = Environment.GetEnvironmentVariable("MIRINEX_SERVER_PORT");
                // NumberStyles.None accepts digits only, so "8080" gives 8080, while " 8080" or
                // "-1" falls back to 5757.
                return int.TryParse(port, NumberStyles.None, CultureInfo.InvariantCulture, out int value) ? value : DefaultPort;
            }
        }
    }
}

/*
 * Android implementation of IThemeProvider; this class body declares no members.
 */
using Mobile.Infrastructure.Themes;

namespace Mobile.Droid.Infrastructure.Themes
{
    public class DroidThemeProvider : IThemeProvider
    {
    }
}

/*
 * Dark or light theme, as reported by ICurrentThemeService.CurrentTheme.
 */
namespace Common.Domain.Application
{
    public enum ColorTheme
    {
        Dark,
        Light
    }
}

/*
 * Reports the current ColorTheme.
 */
namespace Common.Domain.Application.Themes
{
    public interface ICurrentThemeService
    {
        ColorTheme CurrentTheme { get; }
    }
}

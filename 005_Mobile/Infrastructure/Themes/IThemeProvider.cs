namespace Mobile.Infrastructure.Themes
{
    /// <summary>
    /// The platform's colour theme resources.
    /// </summary>
    public interface IThemeProvider
    {
    }
}

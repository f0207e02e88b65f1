/*
 * Tells a news info item apart from a news info header, using the explicit values 0 and 1.
 */
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News;

public enum NewsInfoTypeKind
{
    NewsInfo = 0,
    NewsInfoHeader = 1
}

/*
 * Checks that a row moved in the watchlist editor can be moved again. A new Majors watchlist gets
 * EURUSD and then USDJPY; the first sort handle is dragged 400 down, and the second is dragged 400
 * back up.
 */
using Android.App;
using Xunit;

namespace MobileDroidmiriNex.Tests
{
    /// <summary>
    /// The watchlist job, run on the app's own screens after a sign-up and signed out at its end.
    /// </summary>
    public partial class StartTests
    {
        [Fact]
        public void AWatchlistRowMovedInTheEditorCanBeMovedAgain()
        {
            SignUp("watchlist@example.com");

            Assert.True(Device.Tap("watchlistSelectorComboBox"));
            Assert.True(Device.Tap("Create watchlist"));
            Assert.True(Device.TypeText("custom", "Majors"));
            Assert.True(Device.Tap("OK"));
            WaitForScreen("#watchlistName \"Majors\"");
            Assert.True(Device.Tap("addSymbolButton"));
            WaitForScreen("filterTextView");
            Assert.True(Device.TypeText("filterTextView", "EUR"));
            Assert.True(Device.Tap("EURUSD"));
            Assert.True(Device.TypeText("filterTextView", "JPY"));
            Assert.True(Device.Tap("USDJPY"));
            Assert.True(Device.Tap("applyFloatingButton"));
            WaitForScreen("\"USDJPY\"");
            Assert.True(Device.Tap("editSymbolButton"));
            WaitForScreen("editWatchListRecycler");

            Assert.True(Device.Swipe("watchlistSymbolRow_sortHandle", 0, 400));
            Device.WaitIdle(2000);
            // The pattern [^\[]* lets only text without a [ lie between the two names, so USDJPY
            // must now come before EURUSD.
            Assert.Matches("\"USDJPY\"[^\\[]*\"EURUSD\"", Device.DumpScreen());
            Assert.True(Device.Swipe("watchlistSymbolRow_sortHandle#2", 0, -400));
            Device.WaitIdle(2000);
            Device.Back();
            // After the editor closes, the list must show EURUSD first again.
            Assert.Matches("\"EURUSD\"[^\\[]*\"USDJPY\"", WaitForScreen("#watchlistName \"Majors\""));
            SignOut();
        }
    }
}

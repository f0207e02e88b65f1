/*
 * Runs the copy trading, chat, funds and partner jobs on the app's screens. Each test signs up
 * with its own address, drives the UI through Device by element ids and visible texts, and waits
 * on screen dumps with WaitForScreen before it asserts. The tests that move money call
 * CreateFirstDemoAccount first, so every expected balance is counted from its 10,000.00 USD. Each
 * test signs out at its end because all of them share the one app that StartApp starts.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Android.App;
using Xunit;

namespace MobileDroidmiriNex.Tests
{
    /// <summary>
    /// The copy trading, chat, funds and partner program jobs, each run on the app's own screens after a sign-up
    /// and signed out at its end.
    /// </summary>
    public partial class StartTests
    {
        /// <summary>
        /// Returns only once the new demo balance reads 10,000.00 USD. Waiting for the deposit
        /// spinner first keeps the create tap from landing before that screen is shown.
        /// </summary>
        private static void CreateFirstDemoAccount()
        {
            Assert.True(Device.Tap("openDemoAccountButton"));
            WaitForScreen("depositSpinner");
            Assert.True(Device.Tap("createAccountButton"));
            WaitForScreen("#BalanceValue \"10,000.00 USD\"");
        }

        [Fact]
        public void TheCopyAppListsStrategiesASortReordersThemAndTwoStarsShowInFavourites()
        {
            SignUp("strategies@example.com");

            Assert.True(Device.Tap("copyApp"));
            WaitForScreen("\"Calm Carry\"");
            Assert.True(Device.Tap("StrategyProviderRecyclerViewHolderToggleIsFavoriteStatusImageButton"));
            Assert.True(Device.Tap("button"));
            WaitForScreen("\"Sort by\"");
            Assert.True(Device.Tap("Sort by"));
            WaitForScreen("sort_strategy_providers_roi_button");
            Assert.True(Device.Tap("ROI"));
            // The four names must appear in this order anywhere in the dump. (.|\n)* is used
            // because . on its own does not cross the newlines between rows.
            Assert.Matches("\"Gold Swing\"(.|\n)*\"Steady Trend\"(.|\n)*\"Scalper EURUSD\"(.|\n)*\"Calm Carry\"", WaitForScreen("#strategyProvidersListView"));
            // One favourite tap before the ROI sort and one after it leave exactly two strategies
            // marked.
            Assert.True(Device.Tap("StrategyProviderRecyclerViewHolderToggleIsFavoriteStatusImageButton"));

            Assert.True(Device.Tap("Favourites"));
            var favourites = WaitForScreen("#StrategyProvidersListView\n");
            // Counting the name views fixes the Favourites list at exactly two rows, so a third
            // favourite fails the test even though both names are present.
            Assert.Equal(2, Regex.Matches(favourites, "#StrategyProviderRecyclerViewHolderStrategyNameTextView").Count);
            Assert.Contains("\"Gold Swing\"", favourites);
            Assert.Contains("\"Steady Trend\"", favourites);
            SignOut();
        }

        [Fact]
        public void CopyingAStrategyRefusesZeroThenMovesTheAmountAndAddedAndRemovedFundsIntoTheCopying()
        {
            SignUp("copying@example.com");
            CreateFirstDemoAccount();

            Assert.True(Device.Tap("copyApp"));
            WaitForScreen("\"Gold Swing\"");
            Assert.True(Device.Tap("Gold Swing"));
            WaitForScreen("StartOrRestartCopyingButton");
            Assert.True(Device.Tap("StartOrRestartCopyingButton"));
            WaitForScreen("startCopyingButton");
            Assert.True(Device.TypeText("numericControl", "0"));
            // Waiting for the typed "0" makes sure the dump is taken after the field has updated,
            // and a zero amount must leave START COPYING disabled.
            Assert.Contains("#startCopyingButton \"START COPYING\" (disabled)", WaitForScreen("\"0\""));
            Assert.True(Device.TypeText("numericControl", "1000"));
            Assert.True(Device.Tap("startCopyingButton"));
            // Copying 1,000 comes out of the demo balance: 10,000 − 1,000 = 9,000.00.
            WaitForScreen("#BalanceValue \"9,000.00 USD\"");
            // Back is pressed only after the start form has gone; if it is still there after 15
            // seconds, the test fails here.
            Assert.True(SpinWait.SpinUntil(() => !Device.DumpScreen().Contains("#startCopyingButton"), 15000));
            Device.Back();
            WaitForScreen("\"Copying\"");
            Assert.True(Device.Tap("Copying"));
            WaitForScreen("#followerEquity \"1,000.00\"");

            Assert.True(Device.Tap("copyingTabFollowerActionMenuButton"));
            Assert.True(Device.Tap("Add funds"));
            WaitForScreen("AddFundsButton");
            Assert.True(Device.TypeText("AmountNumericControl", "200"));
            Assert.True(Device.Tap("AddFundsButton"));
            // Adding 200 moves money from the balance into the copying. Equity goes to 1,000 + 200
            // = 1,200 and balance to 9,000 − 200 = 8,800, both read from one dump.
            Assert.Contains("#BalanceValue \"8,800.00 USD\"", WaitForScreen("#followerEquity \"1,200.00\""));

            Assert.True(Device.Tap("copyingTabFollowerActionMenuButton"));
            Assert.True(Device.Tap("Remove funds"));
            WaitForScreen("RemoveFundsButton");
            Assert.True(Device.TypeText("AmountToRemoveNumericControl", "100"));
            Assert.True(Device.Tap("RemoveFundsButton"));
            // Removing 100 moves it back: equity 1,200 − 100 = 1,100 and balance 8,800 + 100 =
            // 8,900.
            Assert.Contains("#BalanceValue \"8,900.00 USD\"", WaitForScreen("#followerEquity \"1,100.00\""));
            SignOut();
        }

        [Fact]
        public void TheChatSendsTwoMessagesAndAFileChosenOnTheDevice()
        {
            SignUp("chat@example.com");
            // ANDROID_DEVICE_DATA must already be set, as StartApp sets it, because Path.Combine
            // throws on the null that an unset variable gives. The file has to exist in the
            // Download folder before the picker opens.
            var downloads = Path.Combine(Environment.GetEnvironmentVariable("ANDROID_DEVICE_DATA"), "storage", "Download");
            Directory.CreateDirectory(downloads);
            File.WriteAllText(Path.Combine(downloads, "statement.txt"), "Account statement");

            Assert.True(Device.Tap("chatApp"));
            WaitForScreen("chat_app_view_draft_message_edit_text");
            Assert.True(Device.TypeText("chat_app_view_draft_message_edit_text", "Hello"));
            Assert.True(Device.Tap("chat_app_view_send_message_button"));
            WaitForScreen("\"Hello\"");
            Assert.True(Device.Tap("chat_app_view_attach_file_button"));
            WaitForScreen("pickAttachmentSourceAddFileContainer");
            Assert.True(Device.Tap("pickAttachmentSourceAddFileContainer"));
            WaitForScreen("#chat_app_view_attachment_name_text_view \"statement.txt\"");
            Assert.True(Device.TypeText("chat_app_view_draft_message_edit_text", "The statement"));
            Assert.True(Device.Tap("chat_app_view_send_message_button"));

            // The sent attachment shows under a different id than the draft's, so this wait ends
            // only after the message with the file has been sent.
            var screen = WaitForScreen("#attachmentNameTextView \"statement.txt\"");
            Assert.Contains("\"Hello\"", screen);
            Assert.Contains("\"The statement\"", screen);
            SignOut();
        }

        [Fact]
        public void ADemoDepositRefusesZeroAndADepositAndAWithdrawalChangeTheBalance()
        {
            SignUp("funds@example.com");
            CreateFirstDemoAccount();

            Assert.True(Device.Tap("fundsManagementApp"));
            WaitForScreen("FundsManagement_Deposit_SubmitButton");
            Assert.True(Device.TypeText("FundsManagement_Deposit_Amount_NumericControl", "0"));
            Assert.Contains("#FundsManagement_Deposit_SubmitButton \"Deposit\" (disabled)", WaitForScreen("\"0\""));
            Assert.True(Device.TypeText("FundsManagement_Deposit_Amount_NumericControl", "2500"));
            Assert.True(Device.Tap("FundsManagement_Deposit_SubmitButton"));
            // 10,000 + 2,500 = 12,500.00.
            WaitForScreen("\"12,500.00 USD\"");

            Assert.True(Device.Tap("Withdrawal"));
            WaitForScreen("FundsManagement_Withdrawal_SubmitButton");
            Assert.True(Device.TypeText("FundsManagement_Withdrawal_Amount_NumericControl", "700"));
            Assert.True(Device.Tap("FundsManagement_Withdrawal_SubmitButton"));
            // 12,500 − 700 = 11,800.00, and the assertion ties that amount to the balance field.
            Assert.Contains("#BalanceValue \"11,800.00 USD\"", WaitForScreen("\"11,800.00 USD\"\n"));
            SignOut();
        }

        [Fact]
        public void ThePartnerCentreOpensAtItsReferTabAndListsTheServersReferrals()
        {
            SignUp("partner@example.com");
            CreateFirstDemoAccount();

            Assert.True(Device.Tap("Partners"));
            // The closing quote is left off, so the label only has to start with these words.
            Assert.Contains("#RequestButtonLabel \"Become a partner", WaitForScreen("RequestButtonLabel"));
            Assert.True(Device.Tap("Referrals"));
            var referrals = WaitForScreen("TableFooterTotalLabel");
            // A new user has no referral rows, and the footer total is 0.
            Assert.Empty(Regex.Matches(referrals, "#TableRowBase30Label"));
            Assert.Contains("#TableFooterBase30Label \"0\"", referrals);
            Device.Back();
            SignOut();
        }
    }
}

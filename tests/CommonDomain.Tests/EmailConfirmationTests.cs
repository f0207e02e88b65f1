/*
 * Confirms an e-mail address end to end. The test signs a user up on a StandInServer and asks for
 * a confirmation mail while console output is captured, so the confirmation link can be taken from
 * it. It then opens the link with HttpClient, signs out and in again, and expects the signed-in
 * user to be marked as confirmed.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Copy;
using Core.Framework.Extension.Cancellation;
using TradingServer;
using Xunit;

namespace CommonDomain.Tests
{
    public class EmailConfirmationTests
    {
        [Fact]
        public async Task AnEMailIsConfirmedByTheLinkTheServerMails()
        {
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            var manager = new CIdMainConnectionManager(connection);
            await manager.SignUp("confirm@example.com", "s3cret", true);
            Assert.False(manager.LoggedInUser.IsEmailConfirmed);

            // The server writes the link to its console, as a mail would carry it.
            TextWriter console = Console.Out;
            // TextWriter.Synchronized serialises the writes, so the captured text holds whole
            // writes whichever thread makes them.
            var mail = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(mail));
            (bool success, _) = await new SendEmailConfirmationRequestService(new CopyTradingConnection(connection, manager))
                .SendEmailConfirmationRequest(PublicCancellationToken.None);
            // The original console writer is put back as soon as the request has completed.
            Console.SetOut(console);
            Assert.True(success);
            // The pattern accepts any port and any token of word characters. If no link is found,
            // Value is empty and the GET below fails.
            string link = Regex.Match(mail.ToString(), @"http://127\.0\.0\.1:\d+/confirm-email\?token=\w+").Value;

            using var browser = new HttpClient();
            Assert.Contains("confirm@example.com", await browser.GetStringAsync(link));
            // The user signs out and in again so that LoggedInUser is read afresh from the server,
            // after the confirmation.
            await manager.LogOut();
            await manager.SignInWithCredentials("confirm@example.com", "s3cret", true);

            Assert.True(manager.LoggedInUser.IsEmailConfirmed);
        }
    }
}

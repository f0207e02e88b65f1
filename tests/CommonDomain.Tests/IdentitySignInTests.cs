/*
 * Runs sign-up, sign-out, sign-in and forgot-password requests through CIdMainConnectionManager
 * and ForgotCIdPasswordService, against a StandInServer started in each test. The tests check the
 * manager's readiness, state and logged-in user after each step, and the error codes the server
 * returns.
 */
using System.Threading.Tasks;
using Common.Connection;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Core.Framework.Extension.Cancellation;
using TradingServer;
using Xunit;

namespace CommonDomain.Tests
{
    public class IdentitySignInTests
    {
        [Fact]
        public async Task SignUpThenSignInWithTheSamePasswordOpensASession()
        {
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            var manager = new CIdMainConnectionManager(connection);

            // After LogOut the manager must be not ready and must have no user, which also proves
            // the sign-in below starts without a session.
            Assert.True((await manager.SignUp("trader@example.com", "s3cret", true)).Succeed);
            await manager.LogOut();
            Assert.False(manager.IsReady);
            Assert.Null(manager.LoggedInUser);

            // The e-mail address is typed with a capital letter. The sign-in is still expected to
            // succeed, and the stored address is reported in lower case.
            CIdCredentialsAuthenticationResult signIn = await manager.SignInWithCredentials("Trader@example.com", "s3cret", true);

            Assert.True(signIn.Succeed);
            Assert.True(manager.IsReady);
            Assert.Equal(CIdMainConnectionState.Authenticated, manager.Status.State);
            Assert.Equal("trader@example.com", manager.LoggedInUser.Email);
            Assert.False(string.IsNullOrEmpty(manager.LoggedInUser.AuthToken));
        }

        [Fact]
        public async Task AWrongPasswordOrAnUnknownEMailIsRefused()
        {
            using var server = new StandInServer(0);
            server.Start();
            using var connection = new ServerConnection("127.0.0.1", server.Port);
            var manager = new CIdMainConnectionManager(connection);
            await manager.SignUp("trader@example.com", "s3cret", true);
            await manager.LogOut();

            // A wrong password is expected to fail with InvalidCredentials and must leave the
            // manager without a session.
            CIdCredentialsAuthenticationResult signIn = await manager.SignInWithCredentials("trader@example.com", "wrong", true);

            Assert.False(signIn.Succeed);
            Assert.Equal("InvalidCredentials", signIn.Error.ErrorCode);
            Assert.False(manager.IsReady);
            Assert.Null(manager.LoggedInUser);

            var forgotPassword = new ForgotCIdPasswordService(connection);
            var reset = new TaskCompletionSource<ForgotPasswordResult>();
            // The result arrives through an OnCompleted callback. The TaskCompletionSource turns
            // that callback into something the test can await, and an unknown address is expected
            // to give UserNotFound.
            forgotPassword.SendForgotPasswordRequestAsync("nobody@example.com", PublicCancellationToken.None).OnCompleted(reset.SetResult);
            Assert.Equal("UserNotFound", (await reset.Task).Error.ErrorCode);
        }
    }
}

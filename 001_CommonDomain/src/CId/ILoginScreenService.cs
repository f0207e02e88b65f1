/*
 * Shows login, sign-up or startup screens. TryShowStartupScreen returns whether it showed one.
 */
using System;

namespace Common.Domain.CId
{
    public interface ILoginScreenService
    {
        void ShowLogInScreen();
        bool TryShowStartupScreen();
        void ShowSignUpScreen();

        event Action LoginScreenIsShown;
    }
}

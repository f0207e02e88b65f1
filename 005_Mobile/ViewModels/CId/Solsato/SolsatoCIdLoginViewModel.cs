using System;

namespace Mobile.ViewModels.CId.Solsato
{
    /// <summary>
    /// The log-in form of the Solsato screen; "create a new account" turns the screen to its sign-up form.
    /// </summary>
    public class SolsatoCIdLoginViewModel : CIdLoginViewModel, ISolsatoCIdLoginViewModel
    {
        public SolsatoCIdLoginViewModel(CIdAuthenticationServices services, Action showCreateAccount)
            : base(services, showCreateAccount)
        {
        }
    }
}

/*
 * Reports the outcome of creating a trader account. Success carries an auth token and the new
 * account; failure carries only an Error. The private constructors force callers through
 * SuccessResult and Fail.
 */
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.Account
{
	public class CreateTraderAccountPromiseResult : ServerResult
	{
		public string AuthToken { get; }

		public ICIdTraderAccount ICIdTraderAccount { get; }

		public static CreateTraderAccountPromiseResult SuccessResult(string authToken, ICIdTraderAccount cIdTraderAccount)
		{
			return new CreateTraderAccountPromiseResult(authToken, cIdTraderAccount);
		}

		private CreateTraderAccountPromiseResult(string authToken, ICIdTraderAccount cIdTraderAccount): base(true, null)
		{
			AuthToken = authToken;
			ICIdTraderAccount = cIdTraderAccount;
		}

		/// <summary>
		/// On failure, AuthToken and ICIdTraderAccount stay null, so callers must check the success
		/// flag before reading them.
		/// </summary>
		private CreateTraderAccountPromiseResult(Error error): base(false, error)
		{
		}

		public static CreateTraderAccountPromiseResult Fail(Error error)
		{
			return new CreateTraderAccountPromiseResult(error);
		}
	}
}

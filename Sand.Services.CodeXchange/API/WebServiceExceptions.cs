/*
 * Holds the message and caption strings that the service layer shows in error message boxes; each
 * TEXT constant is paired with the TITLE of the same prefix.
 */
namespace Sand.Services.CodeXchange.API
{
	public class WebServiceExceptions
	{
		public const string IV_WEBEXCEPTION_TEXT = "The server is not responding. Please try again.";
		public const string IV_WEBEXCEPTION_TITLE = "Network Error";
		/// <summary>
		/// Shown when login fails with a SoapException, after which the service layer clears the
		/// cached login.
		/// </summary>
		public const string IV_SOAPEXCEPTION_TEXT = "The system could not log you on .Unknown username or password.";
		public const string IV_SOAPEXCEPTION_TITLE = "Login Error";
		public const string IV_EXCEPTION_TEXT = "An unknown error has occurred";
		public const string IV_EXCEPTION_TITLE = "Unknown Error";

		public WebServiceExceptions()
		{
		}
	}
}

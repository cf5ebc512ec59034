namespace Sand.Services.CodeXchange.API.Interfaces
{
	/// <summary>
	/// Supplies the login that is put in the SOAP security header of every call.
	/// </summary>
	public interface ISecurityProvider
	{
		/// <summary>
		/// Makes sure UserName and Password hold a login, asking the user when needed.
		/// </summary>
		void ConfigureLoginCredentials();

		/// <summary>
		/// Forgets the login, so the next call asks for it again.
		/// </summary>
		void ClearLoginCache();

		string UserName { get; }

		string Password { get; }
	}
}

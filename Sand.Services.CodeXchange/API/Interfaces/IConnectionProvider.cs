using System.Net;

namespace Sand.Services.CodeXchange.API.Interfaces
{
	/// <summary>
	/// Rules for reaching the web server: whether there is a connection at all, and the proxy
	/// that each call goes through.
	/// </summary>
	public interface IConnectionProvider
	{
		bool HasInternetConnection { get; }

		IWebProxy CreateProxy();
	}
}

using System;
using System.Net;
using Sand.Services.CodeXchange.API.Interfaces;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Connection rules taken from the client settings.
	/// </summary>
	public class CustomConnectionProvider : IConnectionProvider
	{
		public bool HasInternetConnection
		{
			get { return Interop.HasInternetConnection; }
		}

		/// <summary>
		/// No proxy unless UseProxy is set; then the system's proxy, or the configured one.
		/// </summary>
		public IWebProxy CreateProxy()
		{
			if (!CodeXchangeSettings.UseProxy)
				return new WebProxy();
			if (CodeXchangeSettings.UseIEProxySettings)
				return WebRequest.GetSystemWebProxy();

			WebProxy proxy = new WebProxy(CodeXchangeSettings.ProxyAddress, CodeXchangeSettings.ProxyPort);
			proxy.BypassProxyOnLocal = CodeXchangeSettings.BypassProxyOnLocal;
			string bypassList = CodeXchangeSettings.ProxyBypassList;
			if (bypassList != null)
				proxy.BypassList = bypassList.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
			if (CodeXchangeSettings.ProxyCustomCredentials)
				proxy.Credentials = new NetworkCredential(CodeXchangeSettings.ProxyUser, CodeXchangeSettings.ProxyPassword);
			else
				proxy.Credentials = CredentialCache.DefaultCredentials;
			return proxy;
		}
	}
}

using System;
using System.Threading;
using System.Windows.Forms;
using Sand.Services.CodeXchange.API.Interfaces;

namespace Sand.Services.CodeXchange.Client
{
	/// <summary>
	/// Login taken from the saved settings or asked for with the LoginForm. The login it holds
	/// lasts for the whole process, since a new provider is made at every sign-in.
	/// </summary>
	public class CustomSecurityProvider : ISecurityProvider
	{
		private static string s_UserName = null;
		private static string s_Password = null;
		/// <summary>
		/// The thread that made the provider (the UI thread) owns the login window: under Mono a
		/// window shown from the sign-in's worker thread crashes the X11 driver.
		/// </summary>
		private readonly SynchronizationContext m_Context = SynchronizationContext.Current;

		public string UserName
		{
			get { return s_UserName; }
		}

		public string Password
		{
			get { return s_Password; }
		}

		public void ClearLoginCache()
		{
			s_UserName = null;
			s_Password = null;
		}

		public void ConfigureLoginCredentials()
		{
			if (s_UserName != null)
				return;

			string userName = CodeXchangeSettings.UserName;
			string password = CodeXchangeSettings.Password;
			if (CodeXchangeSettings.AutoLogin && !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
			{
				s_UserName = userName;
				s_Password = password;
				return;
			}

			if (m_Context != null && SynchronizationContext.Current != m_Context)
				m_Context.Send(state => AskForLogin(userName, password), null);
			else
				AskForLogin(userName, password);
		}

		private void AskForLogin(string userName, string password)
		{
			using (LoginForm frmLogin = new LoginForm())
			{
				frmLogin.Username            = userName;
				frmLogin.Password            = password;
				frmLogin.RememberUser        = !string.IsNullOrEmpty(userName);
				frmLogin.RememberPassword    = !string.IsNullOrEmpty(password);
				frmLogin.SignInAutomatically = CodeXchangeSettings.AutoLogin;
				if (frmLogin.ShowDialog() == DialogResult.OK)
				{
					s_UserName = frmLogin.Username;
					s_Password = frmLogin.Password;
					CodeXchangeSettings.UserName  = frmLogin.RememberUser ? frmLogin.Username : string.Empty;
					CodeXchangeSettings.Password  = frmLogin.RememberPassword ? frmLogin.Password : string.Empty;
					CodeXchangeSettings.AutoLogin = frmLogin.SignInAutomatically;
				}
			}
		}
	}
}

/*
 * Checks how the client signs in and what it keeps in its settings. The cases are a saved login
 * that connects by itself, a wrong password and the retries after it, the login form's Remember
 * choices as stored in CodeXchangeSettings, encrypted user data in the registry, and the proxy
 * built from the settings. UI tests answer the login form through Ui.Answer, while the settings
 * and proxy tests call the classes directly and switch off what they turned on.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Sand.Services.CodeXchange.Client;
using Xunit;

namespace CodeXchange.Tests
{
	[Collection("Client")]
	public class SignInTests
	{
		[Fact]
		public void ConnectWithSavedLoginShowsStatsAndMySnippets()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("alice", "wonderland"))
				{
					window.WaitConnected(1);
					string summary = "alice-connect-" + Guid.NewGuid();
					window.Publish(summary, "int x = 1;", false);
					// The refresh fires OnConnected a second time, after which the published
					// snippet must be in the list.
					window.Click("btnRefresh");
					window.WaitConnected(2);
					Assert.Contains(summary, window.MySnippets());
					Assert.Equal("03", window.Field<Label>("lbUsers").Text);
					Assert.NotEqual("0", window.Field<Label>("lbSnippets").Text);
					Assert.Contains("Connected!", window.Field<Label>("lbStatus").Text);
					Assert.True(window.Control.IsConnected);
				}
			});
		}

		[Fact]
		public void WrongPasswordShowsLoginErrorAndTheNextSignInAsks()
		{
			Ui.Run(() =>
			{
				using (ToolWindow window = new ToolWindow("demo", "wrong"))
				{
					// A failed sign-in fires no OnConnected, so the test waits for the failure
					// text in the status label instead.
					Ui.WaitFor(() => window.Field<Label>("lbStatus").Text.Contains("could not be established"), "failed sign-in");
					Ui.AssertShown("Login Error", "Unknown username or password");
					Assert.False(window.Control.IsConnected);

					// The cache was cleared, so the saved login is not used again: the form asks,
					// and a cancelled form fails as a wrong login does.
					CodeXchangeSettings.AutoLogin = false;
					Ui.Answer("CodeXchange Login", DialogResult.Cancel);
					window.Click("btnConnection");
					// Three dialogs by now: the first login error, the cancelled login form and
					// the second login error.
					Ui.WaitFor(() => Ui.Shown.Count == 3, "second failed sign-in");
					Assert.StartsWith("CodeXchange Login: ", Ui.Shown[1]);
					Assert.StartsWith("Login Error: ", Ui.Shown[2]);

					Ui.Answer("CodeXchange Login", f =>
					{
						LoginForm login = (LoginForm)f;
						// The form opens with the user name that SaveLogin stored, so only the
						// password is typed.
						Assert.Equal("demo", login.Username);
						login.Password = "demo";
						f.DialogResult = DialogResult.OK;
					});
					window.Click("btnConnection");
					window.WaitConnected(1);
				}
			});
		}

		[Fact]
		public void LoginFormSavesTheRememberChoicesAsChosen()
		{
			Ui.Run(() =>
			{
				// An empty user name turns AutoLogin off, so the window below stays signed out
				// until the Connect click.
				ToolWindow.SaveLogin(string.Empty, string.Empty);
				int loginThread = 0;
				Ui.Answer("CodeXchange Login", f =>
				{
					loginThread = Thread.CurrentThread.ManagedThreadId;
					LoginForm login = (LoginForm)f;
					Assert.False(login.RememberUser);
					login.Username = "bob";
					login.Password = "builder";
					login.RememberUser = true;
					f.DialogResult = DialogResult.OK;
				});
				using (ToolWindow window = new ToolWindow(string.Empty, string.Empty))
				{
					window.Click("btnConnection");
					window.WaitConnected(1);
					Assert.Equal(Thread.CurrentThread.ManagedThreadId, loginThread);
					// Remember user alone keeps the name but stores an empty password and leaves
					// AutoLogin off.
					Assert.Equal("bob", CodeXchangeSettings.UserName);
					Assert.Equal(string.Empty, CodeXchangeSettings.Password);
					Assert.False(CodeXchangeSettings.AutoLogin);
				}

				// Clears the cached login so the next Connect shows the form again.
				new CustomSecurityProvider().ClearLoginCache();
				Ui.Answer("CodeXchange Login", f =>
				{
					LoginForm login = (LoginForm)f;
					Assert.True(login.RememberUser);
					Assert.False(login.RememberPassword);
					login.Password = "builder";
					login.RememberPassword = true;
					login.SignInAutomatically = true;
					f.DialogResult = DialogResult.OK;
				});
				using (ToolWindow window = new ToolWindow(string.Empty, string.Empty))
				{
					// The ToolWindow constructor has just saved an empty login, so the name is put
					// back before connecting; the form should still show Remember user ticked.
					CodeXchangeSettings.UserName = "bob";
					window.Click("btnConnection");
					window.WaitConnected(1);
					// Remember password together with automatic sign-in stores the password and
					// turns AutoLogin on.
					Assert.Equal("builder", CodeXchangeSettings.Password);
					Assert.True(CodeXchangeSettings.AutoLogin);
				}

				Ui.Answer("CodeXchange Login", f =>
				{
					LoginForm login = (LoginForm)f;
					Assert.True(login.RememberPassword);
					Assert.Equal("builder", login.Password);
					f.DialogResult = DialogResult.OK;
				});
				using (ToolWindow window = new ToolWindow(string.Empty, string.Empty))
				{
					CodeXchangeSettings.UserName = "bob";
					CodeXchangeSettings.Password = "builder";
					window.Click("btnConnection");
					window.WaitConnected(1);
				}
			});
		}

		[Fact]
		public void EncryptedUserInformationIsNotStoredAsPlainText()
		{
			// Encryption is on only inside this try; the finally turns it off so later tests read
			// and write plain settings.
			CodeXchangeSettings.UserInformationEncrypted = true;
			try
			{
				CodeXchangeSettings.UserName = "alice";
				CodeXchangeSettings.Password = "wonderland";
				// Reads the raw value from the registry folder that ServiceFixture points
				// MONO_REGISTRY_PATH at, while the settings still return plain text.
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\CodeXchange");
				Assert.NotEqual("alice", key.GetValue("CODEXCHANGE_USERNAME"));
				Assert.NotEqual("wonderland", key.GetValue("CODEXCHANGE_PASSWORD"));
				Assert.Equal("alice", CodeXchangeSettings.UserName);
				Assert.Equal("wonderland", CodeXchangeSettings.Password);
			}
			finally
			{
				CodeXchangeSettings.UserInformationEncrypted = false;
			}
		}

		[Fact]
		public void ProxyFollowsTheSettingsAndCallsGoThroughIt()
		{
			CustomConnectionProvider provider = new CustomConnectionProvider();
			CodeXchangeSettings.UseProxy = false;
			Uri service = new Uri("http://127.0.0.1:" + ServiceFixture.Port + "/CodeXchangeService.asmx");
			// Without a proxy, GetProxy hands back the service address itself.
			Assert.Equal(service, provider.CreateProxy().GetProxy(service));

			TcpListener fakeProxy = new TcpListener(IPAddress.Loopback, 0);
			fakeProxy.Start();
			try
			{
				CodeXchangeSettings.UseProxy = true;
				CodeXchangeSettings.UseIEProxySettings = false;
				CodeXchangeSettings.ProxyAddress = "127.0.0.1";
				CodeXchangeSettings.ProxyPort = ((IPEndPoint)fakeProxy.LocalEndpoint).Port;
				CodeXchangeSettings.BypassProxyOnLocal = true;
				// The semicolon-separated list becomes two bypass patterns; the first makes
				// intranet.example bypassed, while the portal host is not.
				CodeXchangeSettings.ProxyBypassList = "intranet\\.example;10\\..*";
				CodeXchangeSettings.ProxyCustomCredentials = true;
				CodeXchangeSettings.ProxyUser = "proxyuser";
				CodeXchangeSettings.ProxyPassword = "proxypass";

				WebProxy proxy = (WebProxy)provider.CreateProxy();
				Assert.Equal(new Uri("http://127.0.0.1:" + CodeXchangeSettings.ProxyPort + "/"), proxy.Address);
				Assert.True(proxy.BypassProxyOnLocal);
				Assert.Equal(new[] { "intranet\\.example", "10\\..*" }, proxy.BypassList);
				Assert.Equal("proxyuser", proxy.Credentials.GetCredential(service, "Basic").UserName);
				Assert.Equal("proxypass", proxy.Credentials.GetCredential(service, "Basic").Password);
				Assert.NotEqual("proxypass", Registry.LocalMachine.OpenSubKey("SOFTWARE\\CodeXchange").GetValue("CODEXCHANGE_PROXYPASSWORD"));
				Assert.True(proxy.IsBypassed(new Uri("http://intranet.example/")));
				Assert.False(proxy.IsBypassed(new Uri("http://www.snippet-portal.example/")));

				string requestLine = null;
				// Accepts one connection and keeps the first line of what the client sends, up to
				// the first carriage return.
				Thread server = new Thread(() =>
				{
					using (TcpClient client = fakeProxy.AcceptTcpClient())
					{
						byte[] buffer = new byte[4096];
						int read = client.GetStream().Read(buffer, 0, buffer.Length);
						requestLine = Encoding.ASCII.GetString(buffer, 0, read).Split('\r')[0];
					}
				});
				server.Start();
				var call = new Sand.Services.CodeXchange.Client.CodeXchangeService.CodeXchangeService();
				call.Url = "http://www.snippet-portal.example/CodeXchangeService.asmx";
				call.Proxy = proxy;
				// The fake proxy closes without an answer, so Login fails with WebException. The
				// request line it received still carries the full URL, which is the form a client
				// sends through a proxy.
				Assert.Throws<WebException>(() => call.Login());
				server.Join();
				Assert.Equal("POST http://www.snippet-portal.example/CodeXchangeService.asmx HTTP/1.1", requestLine);
			}
			finally
			{
				fakeProxy.Stop();
				CodeXchangeSettings.UseProxy = false;
			}
		}
	}
}

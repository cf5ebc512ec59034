// Test support: the stand-in web service and a fresh registry for the run, one UI thread for
// every test, dialogs answered by the test, and the tool window hosted in a form.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sand.Services.CodeXchange.Client;
using Xunit;

namespace CodeXchange.Tests
{
	[CollectionDefinition("Client")]
	public class ClientCollection : ICollectionFixture<ServiceFixture> { }

	/// <summary>
	/// Starts the stand-in web service on the port of App.config, with the settings in a new
	/// registry folder, and stops it after the tests.
	/// </summary>
	public sealed class ServiceFixture : IDisposable
	{
		public const int Port = 8091;
		private readonly Process m_Service;
		private readonly string m_Registry = Path.Combine(Path.GetTempPath(), "codexchange-tests-" + Guid.NewGuid());

		public ServiceFixture()
		{
			Directory.CreateDirectory(m_Registry);
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", m_Registry);
			string root = Path.GetDirectoryName(typeof(ServiceFixture).Assembly.Location);
			while (!Directory.Exists(Path.Combine(root, "stubs")))
				root = Path.GetDirectoryName(root);
			m_Service = Process.Start(new ProcessStartInfo("mono",
				string.Format("\"{0}\" http://127.0.0.1:{1}/", Path.Combine(root, "stubs", "CodeXchangeService", "bin", "CodeXchangeServiceHost.exe"), Port))
				{ UseShellExecute = false, RedirectStandardOutput = true });
			m_Service.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			m_Service.Kill();
			Directory.Delete(m_Registry, true);
		}
	}

	public static class Ui
	{
		private static Control s_Invoker;
		private static readonly List<KeyValuePair<string, Action<Form>>> s_Answers = new List<KeyValuePair<string, Action<Form>>>();
		private static readonly HashSet<Form> s_Seen = new HashSet<Form>();
		private static readonly List<Exception> s_Errors = new List<Exception>();
		/// <summary>"caption: text" of every dialog shown since the test began.</summary>
		public static readonly List<string> Shown = new List<string>();

		/// <summary>
		/// Not a static constructor: the UI thread reads this class's fields while it waits.
		/// </summary>
		private static void Start()
		{
			ManualResetEvent ready = new ManualResetEvent(false);
			Thread thread = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				s_Invoker = new Control();
				s_Invoker.CreateControl();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
				timer.Tick += (s, e) => AnswerDialogs();
				timer.Start();
				ready.Set();
				Application.Run();
			});
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			ready.WaitOne();
		}

		/// <summary>
		/// Runs a test's body on the UI thread.
		/// </summary>
		public static void Run(Action body)
		{
			lock (Shown) { Shown.Clear(); s_Answers.Clear(); s_Errors.Clear(); }
			if (s_Invoker == null)
				Start();
			Exception error = null;
			s_Invoker.Invoke(new Action(() => { try { body(); } catch (Exception e) { error = e; } }));
			lock (Shown) error = s_Errors.FirstOrDefault() ?? error;
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		/// <summary>
		/// Pumps messages until the condition holds.
		/// </summary>
		public static void WaitFor(Func<bool> condition, string what)
		{
			DateTime end = DateTime.Now.AddSeconds(60);
			while (!condition())
			{
				if (DateTime.Now > end)
					throw new TimeoutException(what + "; dialogs: " + string.Join(" | ", Shown));
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Answers the next dialog with this caption; any other dialog is cancelled.
		/// </summary>
		public static void Answer(string caption, Action<Form> answer)
		{
			lock (Shown) s_Answers.Add(new KeyValuePair<string, Action<Form>>(caption, answer));
		}

		public static void Answer(string caption, DialogResult result)
		{
			Answer(caption, f => f.DialogResult = result);
		}

		public static void AssertShown(string caption, string text)
		{
			lock (Shown)
				Assert.True(Shown.Any(s => s.StartsWith(caption + ": ") && s.Contains(text)), text + " not in: " + string.Join(" | ", Shown));
		}

		private static void AnswerDialogs()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (!form.Modal || !form.Visible || s_Seen.Contains(form))
					continue;
				s_Seen.Add(form);
				FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				Action<Form> answer = f => f.DialogResult = DialogResult.Cancel;
				lock (Shown)
				{
					Shown.Add(form.Text + ": " + (text == null ? string.Empty : text.GetValue(form)));
					int i = s_Answers.FindIndex(a => a.Key == form.Text);
					if (i >= 0) { answer = s_Answers[i].Value; s_Answers.RemoveAt(i); }
				}
				// Not inside this tick: a dialog that the answer opens needs the timer again. A
				// failed assertion in the answer closes the dialog and fails the test.
				form.BeginInvoke(new Action(() =>
				{
					try { answer(form); }
					catch (Exception e) { lock (Shown) s_Errors.Add(e); form.DialogResult = DialogResult.Cancel; }
				}));
			}
		}

		public static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Raises a control's event as the user's input would, e.g. Raise(list, "OnDoubleClick", EventArgs.Empty).
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}
	}

	/// <summary>
	/// The CodeXchange tool window in a form of its own, as a user sees it.
	/// </summary>
	public sealed class ToolWindow : IDisposable
	{
		public readonly Form Form = new Form { Width = 720, Height = 600 };
		public readonly CodeXChangeControl Control;
		public int Connected = 0;

		/// <summary>
		/// With a saved login and automatic sign-in, the control signs in as it is made.
		/// </summary>
		public ToolWindow(string user, string password)
		{
			SaveLogin(user, password);
			Control = new CodeXChangeControl { Dock = DockStyle.Fill };
			Control.OnConnected += (s, e) => Connected++;
			Form.Controls.Add(Control);
			Form.Show();
		}

		public static void SaveLogin(string user, string password)
		{
			CodeXchangeSettings.UserInformationEncrypted = false;
			CodeXchangeSettings.UserName = user;
			CodeXchangeSettings.Password = password;
			CodeXchangeSettings.AutoLogin = user.Length > 0;
			CodeXchangeSettings.PreviewCode = false;
			new CustomSecurityProvider().ClearLoginCache();
		}

		public T Field<T>(string name)
		{
			return Ui.Field<T>(Control, name);
		}

		public void Click(string button)
		{
			Field<Button>(button).PerformClick();
		}

		public void WaitConnected(int times)
		{
			Ui.WaitFor(() => Connected >= times, "sign-in");
		}

		/// <summary>
		/// Publishes a snippet through the tool window's service layer.
		/// </summary>
		public void Publish(string summary, string code, bool isPrivate)
		{
			Field<Sand.Services.CodeXchange.API.CodeXchangeServiceLayer>("CodeXchangeService")
				.PublishSnippet(Guid.NewGuid(), Guid.NewGuid(), summary, code, "en-US", isPrivate, false);
		}

		/// <summary>
		/// Fills a text box as typing would, key events included.
		/// </summary>
		public void Type(string textBox, string text)
		{
			Field<TextBox>(textBox).Text = text;
			Ui.Raise(Field<TextBox>(textBox), "OnKeyUp", new KeyEventArgs(Keys.End));
		}

		public string[] MySnippets()
		{
			return Field<ListView>("lvMySnippets").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		}

		/// <summary>
		/// Searches from the search box and selects the first result.
		/// </summary>
		public void SearchAndSelect(string text)
		{
			Control.SwitchToSearchMode();
			Type("txtSearch", text);
			Ui.Raise(Field<TextBox>("txtSearch"), "OnKeyUp", new KeyEventArgs(Keys.Return));
			ListView results = Field<ListView>("lvSnippets");
			results.Items[0].Selected = true;
			Ui.Raise(results, "OnClick", EventArgs.Empty);
		}

		public void Dispose()
		{
			Form.Close();
			Form.Dispose();
		}
	}
}
